/*
 * Converts a mail recipient's address, display name and type into the native MAPI recipient
 * structure that the interop code uses.
 */
using System.Xml.Serialization;

namespace Dranefen.General.Mail {
    public class Recipient {
        public string Address;
        public string DisplayName;
        public RecipientType RecipientType;

        internal Interop.NativeMethods.MapiRecipient ToRecipient() {
            var recipient = new Interop.NativeMethods.MapiRecipient();
            // Without a display name, the address goes into Name and the structure's Address field
            // stays unset.
            if (DisplayName != null) {
                recipient.Name = DisplayName;
                recipient.Address = Address;
            } else {
                recipient.Name = Address;
            }
            // The enum's numeric value is passed through unchanged as the recipient class.
            recipient.RecipientClass = (int)RecipientType;
            return recipient;
        }
    }
}
