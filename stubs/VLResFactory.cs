// Small working replacement for the VLResFactory resource library. Its asset server is the folder named by
// the environment variable RES_SERVER, one file per asset named by its guid. Callbacks are called synchronously.
using System;
using System.IO;
using UnityEngine;

namespace VLResFactory
{
    public enum LoaderResType { AUDIO, ANIMATION }

    public class AssetFileData
    {
        public string LocalPath;
        public string Error;
    }

    public class ResData
    {
        object res;
        public string errorMsg;

        public ResData(object res, string errorMsg)
        {
            this.res = res;
            this.errorMsg = errorMsg;
        }

        public object Get()
        {
            return res;
        }
    }

    public class ResFactory
    {
        public static readonly ResFactory Instance = new ResFactory();
        string root;

        // The second argument is accepted and unused: nothing in the project says what it means.
        public void Init(string path, bool unused)
        {
            root = path;
            Directory.CreateDirectory(path);
        }

        public void GetAssetFile(string guid, Action<AssetFileData> callback)
        {
            AssetFileData data = new AssetFileData();
            string local = Path.Combine(root, guid);
            string server = Environment.GetEnvironmentVariable("RES_SERVER");
            string source = server == null ? null : Path.Combine(server, guid);
            if (!File.Exists(local) && File.Exists(source))
            {
                File.Copy(source, local);
            }
            if (File.Exists(local))
            {
                data.LocalPath = local;
            }
            else
            {
                data.Error = "asset " + guid + " is not on the asset server (RES_SERVER=" + server + ")";
            }
            callback(data);
        }

        public void LoadRes(LoaderResType type, string guid, Action<ResData> callback)
        {
            LoadResByPath(type, Path.Combine(root, guid), callback);
        }

        public void LoadResByPath(LoaderResType type, string path, Action<ResData> callback)
        {
            if (!File.Exists(path))
            {
                callback(new ResData(null, "no file at " + path));
            }
            else if (new FileInfo(path).Length == 0)
            {
                callback(new ResData(null, "empty file at " + path));
            }
            else
            {
                string name = Path.GetFileNameWithoutExtension(path);
                object res = type == LoaderResType.AUDIO ? new AudioClip { name = name } : new AnimationClip { name = name };
                callback(new ResData(res, null));
            }
        }
    }
}
