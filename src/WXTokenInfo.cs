/*
 * Serializable data holder for an access token, an openid and a refresh token, with public fields
 * named to match snake_case JSON keys.
 */
using UnityEngine;

[System.Serializable]
public class WXTokenInfo {
    public string access_token;
    public string openid;
    public string refresh_token;
}
