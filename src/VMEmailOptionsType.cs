/*
 * Four e-mail options numbered zero to three; None is the default.
 */
using System.Xml.Serialization;
using System.Collections.Concurrent;
namespace SOLLAVEX.Configuration
{
	public enum VMEmailOptionsType
	{
		None = 0,
		Notification = 1,
		Attachment = 2,
		AttachmentAndDelete = 3
	}

}
