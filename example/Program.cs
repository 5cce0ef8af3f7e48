// Plays the game's part: Init, then each pair of arguments is a call and its guid or file path.
using System;
using DrateRio;
using UnityEngine;

Action<AnimationClip> anim = c => Console.WriteLine("AnimationClip " + c.name);
Action<AudioClip> audio = c => Console.WriteLine("AudioClip " + c.name);
Action<string> error = msg => Console.WriteLine("error: " + msg);
BrariRia.Init();
for (int i = 0; i + 1 < args.Length; i += 2)
{
    string arg = args[i + 1];
    switch (args[i])
    {
        case "anim": BrariRia.GetAnimationClip(arg, anim, error); break;
        case "audio": BrariRia.GetAudioClip(arg, audio, error); break;
        case "default": BrariRia.GetDefaultAnimationGUID(arg, g => Console.WriteLine("default animation " + g), error); break;
        case "anim-file": AnimationResource.GetAnimationClipWithLocalPath(arg, anim, error); break;
        case "audio-file": AnimationResource.GetAudioClipWithLocalPath(arg, audio, error); break;
        default: error("unknown call " + args[i]); break;
    }
}
