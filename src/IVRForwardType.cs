namespace SOLLAVEX.Configuration;

/// <summary>
/// What an IVR menu key or its timeout does; stored as its integer value.
/// </summary>
public enum IVRForwardType
{
    EndCall = 0,
    Extension = 1,
    VoiceMail = 2,
    RepeatPrompt = 3
}
