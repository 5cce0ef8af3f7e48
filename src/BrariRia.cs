/*
 * Fetches assets by guid into a local cache, then loads them as audio or animation clips or reads
 * a default animation guid from the fetched file. Init sets the cache root that is passed to the
 * shared resource factory. Each getter first runs Download, which asks the factory for the asset
 * file and sends a failure to the caller's error callback. Only when the fetch succeeds does the
 * getter load or read the asset, so one error callback covers both the fetch and the load.
 */
using VLResFactory;
using UnityEngine;
using System;
using System.IO;

namespace DrateRio
{
    public static class BrariRia {


        public static ResFactory ResFactory
        {
            get
            {
                return ResFactory.Instance;
            }
        }

        /// <summary>
        /// On iPhone and Android the cache lives under persistentDataPath; on every other platform
        /// it lives under streamingAssetsPath, in both cases inside a /ResCache/ folder.
        /// </summary>
        public static void Init ()
	    {
            string path = "";
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
            {
                path = Application.persistentDataPath + "/ResCache/";
            }
            else
            {
                path = Application.streamingAssetsPath + "/ResCache/";
            }
            ResFactory.Instance.Init(path, false);
	    }



        public static void GetAnimationClip(string guid, Action<AnimationClip> success=null, Action<string> error=null)
        {
            // The load by guid runs only after the fetch succeeds, and the caller's error callback
            // is handed to Download so fetch failures reach it too.
            Download(guid, (string localPath) =>
            {
                ResFactory.LoadRes(LoaderResType.ANIMATION, guid, data =>
                {
                    object resObj = data.Get();
                    if (resObj != null)
                    {
                        // A loaded object of another type reaches success as null instead of
                        // triggering error.
                        AnimationClip animClip = resObj as AnimationClip;
                        if (success != null)
                        {
                            success(animClip);
                        }
                    }
                    else
                    {
                        if (error != null)
                        {
                            error(data.errorMsg);
                        }
                    }
                });
            }, error); 
        }


        public static void GetAudioClip(string guid, Action<AudioClip> success = null, Action<string> error = null)
        {
            Download(guid, (string localPath) =>
            {
                ResFactory.LoadRes(LoaderResType.AUDIO, guid, data =>
                {
                    object resObj = data.Get();
                    if (resObj != null)
                    {
                        AudioClip audioClip = resObj as AudioClip;
                        if (success != null)
                        {
                            success(audioClip);
                        }
                    }
                    else
                    {
                        if (error != null)
                        {
                            error(data.errorMsg);
                        }
                    }
                });
            }, error); 
        }
       

		static void Download(string guid, Action<string> success=null, Action<string> error = null)
        {
            ResFactory.GetAssetFile(guid, data =>
            {
                // A null or empty Error counts as success, and only then is LocalPath handed on.
                if (string.IsNullOrEmpty(data.Error))
                {
                    if (success != null)
                    {
                        success(data.LocalPath);
                    }
                }
                else
                {
                    if (error != null)
                    {
                        error(data.Error);
                    }
                }
            });
		}

		public static void GetDefaultAnimationGUID(string guid, Action<string>success=null, Action<string>error=null)
        {
            // The fetched file holds the guid of the asset's default animation as its text.
            Download(guid, (string localPath) =>
            {
                string animGuid = File.ReadAllText(localPath).Trim();
                // Trim drops surrounding whitespace, so a file holding only spaces or newlines
                // counts as empty and goes to error.
                if (animGuid.Length > 0)
                {
                    if (success != null)
                    {
                        success(animGuid);
                    }
                }
                else
                {
                    if (error != null)
                    {
                        error("asset " + guid + " names no default animation");
                    }
                }
            }, error);
        }
	}


}
