/*
 * Implements the palette button's COM event interface as a sink and passes each callback to the
 * matching .NET delegate field. The event provider creates one instance per subscribed handler,
 * advises it on the connection point, stores the returned cookie in m_dwCookie and fills exactly
 * one delegate field. Because of that, every callback is ignored unless this instance's own
 * handler is for that event. Parameters passed by reference travel both ways between the COM
 * caller and the handler.
 */
namespace Access {
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _PaletteButtonEvents_SinkHelper : Access._PaletteButtonEvents {
        /// <summary>
        /// These fields are public so the provider can assign the handler after Advise; the
        /// provider's add methods set only one of them on each instance.
        /// </summary>
        public Access._PaletteButtonEvents_ClickEventHandler m_ClickDelegate;
        public Access._PaletteButtonEvents_BeforeUpdateEventHandler m_BeforeUpdateDelegate;
        public Access._PaletteButtonEvents_AfterUpdateEventHandler m_AfterUpdateDelegate;
        public Access._PaletteButtonEvents_EnterEventHandler m_EnterDelegate;
        public Access._PaletteButtonEvents_ExitEventHandler m_ExitDelegate;
        public Access._PaletteButtonEvents_GotFocusEventHandler m_GotFocusDelegate;
        public Access._PaletteButtonEvents_LostFocusEventHandler m_LostFocusDelegate;
        public Access._PaletteButtonEvents_DblClickEventHandler m_DblClickDelegate;
        public Access._PaletteButtonEvents_MouseDownEventHandler m_MouseDownDelegate;
        public Access._PaletteButtonEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public Access._PaletteButtonEvents_MouseUpEventHandler m_MouseUpDelegate;
        public Access._PaletteButtonEvents_KeyDownEventHandler m_KeyDownDelegate;
        public Access._PaletteButtonEvents_KeyPressEventHandler m_KeyPressDelegate;
        public Access._PaletteButtonEvents_KeyUpEventHandler m_KeyUpDelegate;
        /// <summary>
        /// Connection cookie returned by Advise; the provider passes it to Unadvise to detach
        /// exactly this sink.
        /// </summary>
        public int m_dwCookie;

        // Methods
        public void AfterUpdate() {
            if (this.m_AfterUpdateDelegate != null) {
                this.m_AfterUpdateDelegate();
            }
        }

        /// <summary>
        /// The handler receives cancel as an out argument, so it must assign it and cannot read the
        /// value the COM caller passed in; whatever it writes goes back to the caller. With no
        /// handler, cancel stays as passed.
        /// </summary>
        public void BeforeUpdate(ref short cancel) {
            if (this.m_BeforeUpdateDelegate != null) {
                this.m_BeforeUpdateDelegate(out cancel);
            }
        }

        public void Click() {
            if (this.m_ClickDelegate != null) {
                this.m_ClickDelegate();
            }
        }

        /// <summary>
        /// Same out forwarding as BeforeUpdate: the handler's assignment replaces the incoming
        /// cancel value.
        /// </summary>
        public void DblClick(ref short cancel) {
            if (this.m_DblClickDelegate != null) {
                this.m_DblClickDelegate(out cancel);
            }
        }

        public void Enter() {
            if (this.m_EnterDelegate != null) {
                this.m_EnterDelegate();
            }
        }

        /// <summary>
        /// Exit forwards cancel the same way, so the handler alone decides the value returned.
        /// </summary>
        public void Exit(ref short cancel) {
            if (this.m_ExitDelegate != null) {
                this.m_ExitDelegate(out cancel);
            }
        }

        public void GotFocus() {
            if (this.m_GotFocusDelegate != null) {
                this.m_GotFocusDelegate();
            }
        }

        /// <summary>
        /// KeyCode and Shift pass by ref, so a handler can both read and change them before they
        /// return to the caller.
        /// </summary>
        public void KeyDown(ref short KeyCode, ref short Shift) {
            if (this.m_KeyDownDelegate != null) {
                this.m_KeyDownDelegate(ref KeyCode, ref Shift);
            }
        }

        public void KeyPress(ref short KeyAscii) {
            if (this.m_KeyPressDelegate != null) {
                this.m_KeyPressDelegate(ref KeyAscii);
            }
        }

        public void KeyUp(ref short KeyCode, ref short Shift) {
            if (this.m_KeyUpDelegate != null) {
                this.m_KeyUpDelegate(ref KeyCode, ref Shift);
            }
        }

        public void LostFocus() {
            if (this.m_LostFocusDelegate != null) {
                this.m_LostFocusDelegate();
            }
        }

        /// <summary>
        /// Button, Shift and the X and Y coordinates all pass by ref, and MouseMove and MouseUp do
        /// the same.
        /// </summary>
        public void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y) {
            if (this.m_MouseDownDelegate != null) {
                this.m_MouseDownDelegate(ref Button, ref Shift, ref X, ref Y);
            }
        }

        public void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y) {
            if (this.m_MouseMoveDelegate != null) {
                this.m_MouseMoveDelegate(ref Button, ref Shift, ref X, ref Y);
            }
        }

        public void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y) {
            if (this.m_MouseUpDelegate != null) {
                this.m_MouseUpDelegate(ref Button, ref Shift, ref X, ref Y);
            }
        }

        /// <summary>
        /// Begins detached, with cookie zero and every handler null, so callbacks that arrive
        /// before the provider sets a field do nothing.
        /// </summary>
        internal _PaletteButtonEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ClickDelegate = null;
            this.m_BeforeUpdateDelegate = null;
            this.m_AfterUpdateDelegate = null;
            this.m_EnterDelegate = null;
            this.m_ExitDelegate = null;
            this.m_GotFocusDelegate = null;
            this.m_LostFocusDelegate = null;
            this.m_DblClickDelegate = null;
            this.m_MouseDownDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_MouseUpDelegate = null;
            this.m_KeyDownDelegate = null;
            this.m_KeyPressDelegate = null;
            this.m_KeyUpDelegate = null;
        }
    }
}
