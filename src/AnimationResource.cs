/*
 * Loads audio and animation clips from a local path through the shared resource factory and hands
 * each result to optional callbacks, passing on the loader's error message when nothing was
 * loaded.
 */
using System;
using VLResFactory;
using UnityEngine;

namespace DrateRio
{
    public static class AnimationResource {


        /// <summary>
        /// Each access reads the factory's singleton instance, so every load in this class goes
        /// through the same factory.
        /// </summary>
        public static ResFactory ResFactory
        {
            get
            {
                return ResFactory.Instance;
            }
        }

        public static void GetAudioClipWithLocalPath(string path, Action<AudioClip> success = null, Action<string> error = null)
        {
            ResFactory.LoadResByPath(LoaderResType.AUDIO, path, data =>
            {
                object resObj = data.Get();
                if (resObj != null)
                {
                    // The as cast yields null when the loaded object is not an AudioClip, so
                    // success can receive null; error fires only when nothing was loaded at all.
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
        }


        public static void GetAnimationClipWithLocalPath(string path, Action<AnimationClip> success = null, Action<string> error = null)
        {
            ResFactory.LoadResByPath(LoaderResType.ANIMATION, path, data =>
            {
                object resObj = data.Get();
                if (resObj != null)
                {
                    // As with audio, an object that is not an AnimationClip reaches success as
                    // null rather than triggering error.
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
        }

    }
}
