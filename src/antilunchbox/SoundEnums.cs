/// <summary>
/// Declares audio option enums: two global ones for ducking and pocket combining, and three in the
/// antilunchbox namespace for the action an audio source takes, the Unity callback that triggers
/// it, and where its clip comes from.
/// </summary>
public enum SoundDuckingSetting
{
    DoNotDuck = 0,
    OnlyDuckSFX = 1,
    OnlyDuckMusic = 2,
    DuckAll = 3,
}

public enum SoundPocketType
{
    Additive = 0,
    Subtractive = 1,
}

namespace antilunchbox
{
    public enum AudioSourceAction
    {
        None = 0,
        Play = 1,
        PlayLoop = 2,
        PlayCapped = 3,
        Stop = 4,
    }

    /// <summary>
    /// Values 0 to 10 are general and 3D callbacks, 11 to 14 the 2D physics ones, and 15 is
    /// particle collision.
    /// </summary>
    public enum AudioSourceStandardEvent
    {
        OnStart = 0,
        OnVisible = 1,
        OnInvisible = 2,
        OnCollisionEnter = 3,
        OnCollisionExit = 4,
        OnTriggerEnter = 5,
        OnTriggerExit = 6,
        OnMouseEnter = 7,
        OnMouseClick = 8,
        OnEnable = 9,
        OnDisable = 10,
        OnCollisionEnter2D = 11,
        OnCollisionExit2D = 12,
        OnTriggerEnter2D = 13,
        OnTriggerExit2D = 14,
        OnParticleCollision = 15,
    }

    public enum ClipType
    {
        AudioClip = 0,
        ClipFromSoundManager = 1,
        ClipFromGroup = 2,
    }
}
