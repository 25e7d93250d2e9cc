/*
 * Receives reference-collection notifications from COM as a sink object and forwards each one to a
 * .NET delegate. One instance holds at most one handler per notification, plus the cookie of its
 * connection. A notification whose delegate field is null is dropped silently.
 */
namespace Access {
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _References_Events_SinkHelper : Access._References_Events {
        public Access._References_Events_ItemAddedEventHandler m_ItemAddedDelegate;
        public Access._References_Events_ItemRemovedEventHandler m_ItemRemovedDelegate;
        public int m_dwCookie;

        // Methods
        public void ItemAdded(Access.Reference objReference) {
            if (this.m_ItemAddedDelegate != null) {
                this.m_ItemAddedDelegate(objReference);
            }
        }

        public void ItemRemoved(Access.Reference objReference) {
            if (this.m_ItemRemovedDelegate != null) {
                this.m_ItemRemovedDelegate(objReference);
            }
        }

        /// <summary>
        /// Starts with no cookie and no handlers; the code that advises this sink fills these
        /// fields in afterwards.
        /// </summary>
        internal _References_Events_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ItemAddedDelegate = null;
            this.m_ItemRemovedDelegate = null;
        }
    }
}
