/*
 * A set of prompts with folder, language and culture codes, version and type. CreatePrompt makes
 * Prompt objects, and GetPromptByID finds one by its string ID; its second form takes a
 * last_modified_value flag. IPhoneSystem.CreatePromptSet offers a matching four-string form.
 */
using System;

namespace SOLLAVEX.Configuration;

[OMPromptSetInterface]
public interface PromptSet : IOMStorable, IDisposable
{
    string CultureCode { get; set; }

    string Description { get; set; }

    string Folder { get; set; }

    string LanguageCode { get; set; }

    Prompt[] Prompts { get; set; }

    string PromptSetName { get; set; }

    PromptSetType PromptSetType { get; set; }

    bool UseAlternateNumberPronunciation { get; set; }

    string Version { get; set; }

    Prompt CreatePrompt();

    Prompt CreatePrompt(string id, string filename, string transcription);

    Prompt GetPromptByID(string id);
    Prompt GetPromptByID(string id, bool last_modified_value);
}
