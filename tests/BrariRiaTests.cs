/*
 * Runs BrariRia and AnimationResource against the VLResFactory stub, using a fresh temporary
 * folder that holds a fake asset server and both cache roots. The constructor fills the server and
 * points RES_SERVER and the Application paths at that folder, then calls BrariRia.Init. The stub
 * calls back synchronously, so values captured by the lambdas can be checked right after each
 * call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DrateRio;
using UnityEngine;
using Xunit;

// One class: the engine and the resource library are static, so these tests never run in parallel.
public class BrariRiaTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so dir and errors never carry over between tests.
    /// </summary>
    readonly string dir = Directory.CreateTempSubdirectory().FullName;
    readonly List<string> errors = new List<string>();

    public BrariRiaTests()
    {
        string server = Directory.CreateDirectory(Path.Combine(dir, "server")).FullName;
        // hero holds the guid of its default animation, and the test expects the trailing newline
        // to be gone from the result.
        File.WriteAllText(Path.Combine(server, "hero"), "walk\n");
        File.WriteAllText(Path.Combine(server, "walk"), "clip");
        // A zero-length asset is fetched but the stub refuses to load it, which is the second
        // failure path.
        File.WriteAllText(Path.Combine(server, "empty"), "");
        Environment.SetEnvironmentVariable("RES_SERVER", server);
        Application.persistentDataPath = Path.Combine(dir, "persistent");
        Application.streamingAssetsPath = Path.Combine(dir, "streaming");
        Application.platform = RuntimePlatform.LinuxPlayer;
        BrariRia.Init();
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, "persistent")]
    [InlineData(RuntimePlatform.LinuxPlayer, "streaming")]
    public void InitPicksCacheRootByPlatform(RuntimePlatform platform, string root)
    {
        // Init is called again after the platform changes, so the cache root is fixed at Init:
        // Android uses persistentDataPath and LinuxPlayer uses streamingAssetsPath.
        Application.platform = platform;
        BrariRia.Init();
        BrariRia.GetAudioClip("walk");
        Assert.True(File.Exists(Path.Combine(dir, root, "ResCache", "walk")));
    }

    [Fact]
    public void GetClipsByGuid()
    {
        AnimationClip anim = null;
        AudioClip audio = null;
        BrariRia.GetAnimationClip("walk", c => anim = c);
        BrariRia.GetAudioClip("walk", c => audio = c);
        // The stub names a clip after its cached file, which is named by the guid.
        Assert.Equal("walk", anim.name);
        Assert.Equal("walk", audio.name);
    }

    [Theory]
    [InlineData("unknown")]
    [InlineData("empty")]
    public void FetchOrLoadFailureReachesError(string guid)
    {
        // unknown fails in GetAssetFile and empty fails in LoadResByPath, and both messages
        // contain the guid.
        BrariRia.GetAnimationClip(guid, c => Assert.Fail("success"), errors.Add);
        BrariRia.GetAudioClip(guid, c => Assert.Fail("success"), errors.Add);
        Assert.Equal(2, errors.Count);
        Assert.All(errors, m => Assert.Contains(guid, m));
    }

    [Fact]
    public void GetDefaultAnimationGUID()
    {
        string found = null;
        BrariRia.GetDefaultAnimationGUID("hero", g => found = g);
        BrariRia.GetDefaultAnimationGUID("empty", g => Assert.Fail(g), errors.Add);
        BrariRia.GetDefaultAnimationGUID("unknown", g => Assert.Fail(g), errors.Add);
        Assert.Equal("walk", found);
        Assert.Equal(2, errors.Count);
        Assert.Contains("empty", errors[0]);
    }

    [Fact]
    public void GetClipsWithLocalPath()
    {
        string path = Path.Combine(dir, "step.wav");
        File.WriteAllText(path, "wave");
        AudioClip audio = null;
        AnimationClip anim = null;
        AnimationResource.GetAudioClipWithLocalPath(path, c => audio = c);
        AnimationResource.GetAnimationClipWithLocalPath(path, c => anim = c);
        // step.wavx does not exist, so each call reports an error instead of a clip.
        AnimationResource.GetAudioClipWithLocalPath(path + "x", c => Assert.Fail("success"), errors.Add);
        AnimationResource.GetAnimationClipWithLocalPath(path + "x", c => Assert.Fail("success"), errors.Add);
        // The name drops the .wav extension.
        Assert.Equal("step", audio.name);
        Assert.Equal("step", anim.name);
        Assert.Equal(2, errors.Count);
    }
}
