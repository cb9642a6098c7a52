/*
 * Dims the character picture while the player speaks: Fade shows the overlay, Reset hides it.
 */
using UnityEngine;

public class CharacterFade : MonoBehaviour
{
    public void Fade()
    {
        gameObject.SetActive(true);
    }

    public void Reset()
    {
        gameObject.SetActive(false);
    }
}
