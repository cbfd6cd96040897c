/*
 * Carries one message string with an event, read back through GetMessage.
 */
using System;

public class MessageEventArgs : EventArgs {
  private string message;

  public MessageEventArgs( string message ) {
    this.message = message;
  }

  public string GetMessage() {
    return message;
  }
}
