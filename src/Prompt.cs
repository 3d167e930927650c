/*
 * A prompt file with its transcription. Its string ID hides the inherited int IOMSnapshot.ID, so
 * the reference type decides which ID a caller reads.
 */
namespace SOLLAVEX.Configuration;

[OMPromptInterface]
public interface Prompt : IOMSnapshot
{
    string Filename { get; set; }

    string Transcription { get; set; }

    string ID { get; set; }
}
