/*
 * Shapes for native-ad campaigns parsed by JsonUtility, which fills each field from the JSON key
 * of the same name. The wrapper exists because JsonUtility cannot parse a bare top-level array.
 */
using System;
using UnityEngine;

[Serializable]
public class MPCampaign
{
    public string adId;
    public string packageName;
    public string appName;
    public string appDesc;
    public string appSize;
    public string iconUrl;
    public string imageUrl;
    public string adCall;
    public string type;
    public string timestamp;
    public string dataTemplate;
    public string index;
    public string choiceIconUrl;
    public string title;

}
[Serializable]
public class MPCampaignArrayWrapper
{
    public MPCampaign[] objects;
}
