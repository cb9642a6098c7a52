/*
 * Weighted draws: GetRandomList picks _Count entries, each with a chance proportional to its
 * Weight, so an entry of weight 0 is never picked.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RandomTool
{
    [System.Serializable]
    public class RandomObject
    {
        public int Value;
        public int Weight;
    }

    public static class RandomHelper
    {
        public static List<RandomObject> GetRandomList(List<RandomObject> _List, int _Count)
        {
            int _Total = 0;
            for (int i = 0; i < _List.Count; i++)
            {
                _Total += _List[i].Weight;
            }
            List<RandomObject> _Result = new List<RandomObject>();
            for (int c = 0; c < _Count; c++)
            {
                int _Pick = Random.Range(0, _Total);
                for (int i = 0; i < _List.Count; i++)
                {
                    if (_Pick < _List[i].Weight)
                    {
                        _Result.Add(_List[i]);
                        break;
                    }
                    _Pick -= _List[i].Weight;
                }
            }
            return _Result;
        }
    }
}
