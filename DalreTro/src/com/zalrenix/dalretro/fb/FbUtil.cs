/*
 * Wraps the Facebook Unity SDK for a poker game: initialisation, login and logout, Graph queries
 * for profile data and pictures, app requests used as private-table invites, and timeline sharing.
 * One lazily created instance serves all callers, while session state lives in the SDK's static FB
 * class, so Init must complete before login, Graph, request or share calls. Private-table invites
 * travel as app requests whose data string holds comma-separated room fields;
 * FetchLatestPVTInvites reads them back into the shared invitation list and refreshes the UI, and
 * DeletePVTTableInvitation removes one by ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Firebase;
using DalreTro.UI;
using com.zalrenix.dalretro.util;
using UnityEngine;
using UnityEngine.Events;

namespace com.zalrenix.dalretro.fb
{
    public class FbUtil
    {
        public delegate void LoginResult(Facebook.Unity.IResult result);
        public const string MY_INFO = "/me?fields=id,first_name,email";
        public const string MY_PICTURE = "/me/picture?type=large";
        public const string GRAPH_URL = "https://graph.facebook.com/v2.7/";

        /// <summary>
        /// Created on the first read of Instance; nothing else here assigns it.
        /// </summary>
        private static FbUtil _Instance;
        public static FbUtil Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new FbUtil();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Starts read-permission login only when no session exists; otherwise fbDelegate is never
        /// called and an alert is logged instead.
        /// </summary>
        public void Login(Facebook.Unity.FacebookDelegate<Facebook.Unity.ILoginResult> fbDelegate)
        {
            if (!Facebook.Unity.FB.IsLoggedIn)
            {
                Facebook.Unity.FB.LogInWithReadPermissions(com.zalrenix.dalretro.data.FbData.Instance.logInPermissions,fbDelegate);
            }
            else
            {
                CDebug.FB.Alert("Already Logged in");
            }
        }

        /// <summary>
        /// Builds a Graph path for the given user's large picture from the ID alone; the result is
        /// a relative path, not a full URL.
        /// </summary>
        public string GetPictureURL(string facebookID, int? width = null, int? height = null, string type = null)
        {
            string query = string.Format("/{0}/picture?type=large", facebookID);
            return query;
        }

        /// <summary>
        /// Expects a Graph response shaped like {"data":{"url":...}} and returns that url; a parse
        /// exception is logged and yields null.
        /// </summary>
        public string DeserializePictureURLString(string response)
        {
            com.zalrenix.server.simplejson.JSONNode dataJSON;
            try
            {
                var responseJSON = com.zalrenix.server.simplejson.JSON.Parse(response);
                dataJSON = responseJSON["data"];
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogException(e);
                return null;
            }

            return dataJSON["url"];
        }

        /// <summary>
        /// Must be run as a coroutine; onCompleted receives null on any download error, otherwise
        /// the downloaded texture, and the request is disposed either way.
        /// </summary>
        public IEnumerator LoadPictureUrl(string url, UnityAction<Texture> onCompleted)
        {
            using (WWW www = new WWW(url))
            {
                yield return www;

                if (www.error != null)
                {
                    onCompleted(null);
                    yield break;
                }
                onCompleted(www.texture);
            }
        }

        public void SignOut()
        {
            if (Facebook.Unity.FB.IsLoggedIn)
            {
                Facebook.Unity.FB.LogOut();
            }
        }

        /// <summary>
        /// If the SDK is already initialised, fbDelegate runs at once and synchronously; otherwise
        /// it runs from the SDK's init callback.
        /// </summary>
        public void Init(Facebook.Unity.InitDelegate fbDelegate)
        {
            if (!Facebook.Unity.FB.IsInitialized)
            {
                Facebook.Unity.FB.Init(delegate ()
                {
                    fbDelegate();
                });
            }
            else
            {
                fbDelegate();
            }
        }

        public bool IsLoggedIn
        {
            get
            {
                return Facebook.Unity.FB.IsLoggedIn;
            }
        }

        public bool IsInitialized
        {
            get
            {
                return Facebook.Unity.FB.IsInitialized;
            }
        }

        /// <summary>
        /// Needs a current access token; the user's own ID is sent as the request data.
        /// </summary>
        public void ShareApp(Facebook.Unity.FacebookDelegate<Facebook.Unity.IAppRequestResult> appInviteResult)
        {
            Facebook.Unity.FB.AppRequest("Download and play", null, null, null, null, Facebook.Unity.AccessToken.CurrentAccessToken.UserId, "Poker 3D Live", appInviteResult);
        }
        /// <summary>
        /// roomData becomes the request's data string, which FetchLatestPVTInvites later splits on
        /// commas to read its first two fields.
        /// </summary>
        public void SendPrivateTableRequest(Facebook.Unity.FacebookDelegate<Facebook.Unity.IAppRequestResult> appInviteResult, string roomData)
        {
            Facebook.Unity.FB.AppRequest("Private Table request", null, null, null, null, roomData, "Poker 3D Live", appInviteResult);
        }

        /// <summary>
        /// Same as the overload above but addressed to the given recipients.
        /// </summary>
        public void SendPrivateTableRequest(Facebook.Unity.FacebookDelegate<Facebook.Unity.IAppRequestResult> appInviteResult, string roomData, IEnumerable<string> to)
        {
            Facebook.Unity.FB.AppRequest("Private Table request", to, null, null, null, roomData, "Poker 3D Live", appInviteResult);
        }

        public void FetchLatestPVTInvites() {
            // On a Graph error the callback returns before clearing the list, so stored
            // invitations and the UI stay as they were.
            Facebook.Unity.FB.API("me/apprequests?access_token=" + Facebook.Unity.AccessToken.CurrentAccessToken.TokenString, Facebook.Unity.HttpMethod.GET,(Facebook.Unity.IGraphResult graphResult) => {
                if (graphResult.Error != null) {
                    return;
                }
                var invitations = com.zalrenix.dalretro.privateTable.PrivateTableInvitationInfo.Instance.fBInvitations;
                // The list is shared through PrivateTableInvitationInfo and rebuilt from scratch
                // on each successful fetch.
                invitations.Clear();
                IList<object> invites = (IList<object>)graphResult.ResultDictionary["data"];
                int newInviteCount = 0;
                foreach (var tempDyn in invites) {
                    var tempData = (IDictionary<string, object>)tempDyn;
                    // Parses the ISO-style created_time with its zone suffix, independent of the
                    // device culture.
                    DateTime createdTime = DateTime.ParseExact(tempData["created_time"].ToString(), @"yyyy-MM-dd\THH:mm:ssK", System.Globalization.CultureInfo.InvariantCulture);
                    var data = tempData.Keys;
                    var sender = (IDictionary<string, object>)tempData["from"];
                    var reciever = (IDictionary<string, object>)tempData["to"];
                    // Invite data must hold at least two comma-separated fields; only the first
                    // two are used.
                    string[] dataHolder = ((string)tempData["data"]).Split(',');
                    var pvtInviteInfo = new com.zalrenix.dalretro.privateTable.PrivateTableInvitationInfo.FBPrivateTableInviteInfo((string)tempData["id"], dataHolder[0], dataHolder[1], (string)sender["name"], (string)sender["id"], createdTime);
                    invitations.Add(pvtInviteInfo);
                    // Counting happens after the add, so the loop stops once five invites are
                    // stored; with seven pending, five are added and 5 is reported.
                    ++newInviteCount;
                    if (newInviteCount > 4) {
                        break;
                    }

                }
                UIManager.Instance.updateUI(ScreenInfo.GetMainScreenNotificationInfo(newInviteCount));
                UIManager.Instance.updateUI(ScreenInfo.GetFBInviteShowInfo);
            }, null);
        }

        public void DeletePVTTableInvitation(string notificationID, Facebook.Unity.FacebookDelegate<Facebook.Unity.IGraphResult> fbDelegate = null) {
            // Deletes the request by ID through the versioned Graph URL; fbDelegate may be null.
            Facebook.Unity.FB.API(GRAPH_URL + notificationID, Facebook.Unity.HttpMethod.DELETE, fbDelegate);
        }

        /// <summary>
        /// Makes a sprite covering the whole texture with a centred pivot.
        /// </summary>
        public Sprite GetSpriteFromTexture(Texture2D texture)
        {
            var rect = new Rect(0, 0, texture.width, texture.height);
            return Sprite.Create(texture, rect, new Vector2(0.5f, 0.5f));
        }

        /// <summary>
        /// Forwards to GetPictureURL through the singleton, so the result is the same relative
        /// picture path.
        /// </summary>
        public string GetImageURL(string FBID, int width = 215, int height = 222)
        {
            return Instance.GetPictureURL(FBID, width, height, null);
        }
        public void FetchMyInfo(string query, Facebook.Unity.FacebookDelegate<Facebook.Unity.IGraphResult> callback)
        {
            Facebook.Unity.FB.API(query, Facebook.Unity.HttpMethod.GET, callback);
        }

        /// <summary>
        /// Shares the store link with a promotional image whose address comes from NetworkData,
        /// logging that image URI first.
        /// </summary>
        public void ShareOnTimeline(Facebook.Unity.FacebookDelegate<Facebook.Unity.IShareResult> fbDelegate = null)
        {
            var uriLink = new Uri("https://play.google.com/store/apps/details?id=com.example.poker3d");
            var promotionalImageURI = new Uri(com.zalrenix.dalretro.data.NetworkData.Instance.getPromotionalImageIP);
            CDebug.Sysouts.Log("Link : "+promotionalImageURI.AbsolutePath + "  : " + promotionalImageURI.AbsoluteUri +" :  "+ promotionalImageURI.ToString());
            Facebook.Unity.FB.ShareLink(uriLink, "Poker 3D", "Playing this awesome game", promotionalImageURI, fbDelegate);
        }
    }
}
