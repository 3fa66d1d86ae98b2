/// <summary>
/// Declares option enums for a text animation system: what unit is animated and which letters,
/// words or lines are picked, playback and loop state, the clock used, anchor points, the step
/// taken on finish, particle and play-item settings, transform space, layout axis and how values
/// progress. All members carry explicit integers.
/// </summary>
public enum ACTION_TYPE
{
    ANIM_SEQUENCE = 0,
    BREAK = 1,
}

public enum AnimatePerOptions
{
    LETTER = 0,
    WORD = 1,
    LINE = 2,
}

public enum AnimationTime
{
    GAME_TIME = 0,
    REAL_TIME = 1,
}

/// <summary>
/// The word and line choices (8 to 13) come after CUSTOM at 7, so numeric order does not group them
/// with the letter choices.
/// </summary>
public enum LETTERS_TO_ANIMATE
{
    ALL_LETTERS = 0,
    FIRST_LETTER = 1,
    FIRST_LETTER_WORDS = 2,
    FIRST_LETTER_LINES = 3,
    LAST_LETTER = 4,
    LAST_LETTER_WORDS = 5,
    LAST_LETTER_LINES = 6,
    CUSTOM = 7,
    FIRST_WORD = 8,
    LAST_WORD = 9,
    NTH_WORD = 10,
    FIRST_LINE = 11,
    LAST_LINE = 12,
    NTH_LINE = 13,
}

public enum LETTER_ANIMATION_STATE
{
    PLAYING = 0,
    STOPPED = 1,
    WAITING = 2,
}

public enum LOOP_TYPE
{
    LOOP = 0,
    LOOP_REVERSE = 1,
}

public enum OBJ_POS
{
    CENTER = 0,
    TOP_LEFT = 1,
    TOP_RIGHT = 2,
    BOTTOM_RIGHT = 3,
    BOTTOM_LEFT = 4,
}

public enum ON_FINISH_ACTION
{
    NONE = 0,
    DISABLE_OBJECT = 1,
    DESTROY_OBJECT = 2,
    RESET_ANIMATION = 3,
}

public enum PARTICLE_EFFECT_TYPE
{
    SHURIKEN = 0,
    LEGACY = 1,
}

public enum PLAY_ITEM_ASSIGNMENT
{
    PER_LETTER = 0,
    CUSTOM = 1,
}

public enum PLAY_ITEM_EVENTS
{
    ON_START = 0,
    ON_FINISH = 1,
}

public enum TRANSFORM_SPACE
{
    LOCAL = 0,
    WORLD = 1,
}

public enum TextDisplayAxis
{
    HORIZONTAL = 0,
    VERTICAL = 1,
}

public enum ValueProgression
{
    Constant = 0,
    Random = 1,
    Eased = 2,
    EasedCustom = 3,
}

namespace TextFxDemoScripts
{
    /// <summary>
    /// Only this enum sits inside the TextFxDemoScripts namespace; code elsewhere must import or
    /// qualify it.
    /// </summary>
    public enum TARGET_COLOUR
    {
        BLUE = 0,
        GREEN = 1,
        RED = 2,
    }
}
