/*
 * Delegate type for IPhoneSystem's Inserted, Updated and Deleted events, in the
 * sender-plus-arguments shape.
 */
namespace SOLLAVEX.Configuration;

public delegate void NotificationEventHandler(object sender, NotificationEventArgs e);
