namespace Dranefen.General.Mail {
    /// <summary>
    /// The MAPI recipient classes.
    /// </summary>
    public enum RecipientType {
        To = 1,
        Cc = 2,
        Bcc = 3
    }
}
