/*
 * Start, Stop, Pause and Resume are numbered 0 to 3, so the default value is Start.
 */
namespace SOLLAVEX.Configuration;

public enum RecordingAction
{
    Start = 0,
    Stop = 1,
    Pause = 2,
    Resume = 3
}
