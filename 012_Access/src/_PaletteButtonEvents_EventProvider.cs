/*
 * Turns .NET event subscriptions on the palette button into COM connection-point advisories and
 * removes them again. Each add method takes the object lock and calls Init on first use to find
 * the connection point and create the helper list. It then advises a new sink helper, records that
 * helper's cookie and handler, and keeps the helper in the list. Each remove method finds the
 * first helper holding an equal handler for its event and unadvises it; when that was the last
 * helper, it releases the connection point so the next add starts over. All fourteen events share
 * one list and one connection point.
 */
namespace Access {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    using System.Threading;

    internal sealed class _PaletteButtonEvents_EventProvider : Access._PaletteButtonEvents_Event, IDisposable {
        // Fields
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds every advised sink helper across all events. It is null until the first add and
        /// again after the last removal, which turns remove calls into no-ops.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null before the first add and after the last removal; add methods test it to decide
        /// whether Init must run.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        // Events
        event Access._PaletteButtonEvents_ClickEventHandler Access._PaletteButtonEvents_Event.Click {
            add { this.add_Click(value); }
            remove { this.remove_Click(value); }
        }

        event Access._PaletteButtonEvents_BeforeUpdateEventHandler Access._PaletteButtonEvents_Event.BeforeUpdate {
            add { this.add_BeforeUpdate(value); }
            remove { this.remove_BeforeUpdate(value); }
        }

        event Access._PaletteButtonEvents_AfterUpdateEventHandler Access._PaletteButtonEvents_Event.AfterUpdate {
            add { this.add_AfterUpdate(value); }
            remove { this.remove_AfterUpdate(value); }
        }

        event Access._PaletteButtonEvents_EnterEventHandler Access._PaletteButtonEvents_Event.Enter {
            add { this.add_Enter(value); }
            remove { this.remove_Enter(value); }
        }

        event Access._PaletteButtonEvents_ExitEventHandler Access._PaletteButtonEvents_Event.Exit {
            add { this.add_Exit(value); }
            remove { this.remove_Exit(value); }
        }

        event Access._PaletteButtonEvents_GotFocusEventHandler Access._PaletteButtonEvents_Event.GotFocus {
            add { this.add_GotFocus(value); }
            remove { this.remove_GotFocus(value); }
        }

        event Access._PaletteButtonEvents_LostFocusEventHandler Access._PaletteButtonEvents_Event.LostFocus {
            add { this.add_LostFocus(value); }
            remove { this.remove_LostFocus(value); }
        }

        event Access._PaletteButtonEvents_DblClickEventHandler Access._PaletteButtonEvents_Event.DblClick {
            add { this.add_DblClick(value); }
            remove { this.remove_DblClick(value); }
        }

        event Access._PaletteButtonEvents_MouseDownEventHandler Access._PaletteButtonEvents_Event.MouseDown {
            add { this.add_MouseDown(value); }
            remove { this.remove_MouseDown(value); }
        }

        event Access._PaletteButtonEvents_MouseMoveEventHandler Access._PaletteButtonEvents_Event.MouseMove {
            add { this.add_MouseMove(value); }
            remove { this.remove_MouseMove(value); }
        }

        event Access._PaletteButtonEvents_MouseUpEventHandler Access._PaletteButtonEvents_Event.MouseUp {
            add { this.add_MouseUp(value); }
            remove { this.remove_MouseUp(value); }
        }

        event Access._PaletteButtonEvents_KeyDownEventHandler Access._PaletteButtonEvents_Event.KeyDown {
            add { this.add_KeyDown(value); }
            remove { this.remove_KeyDown(value); }
        }

        event Access._PaletteButtonEvents_KeyPressEventHandler Access._PaletteButtonEvents_Event.KeyPress {
            add { this.add_KeyPress(value); }
            remove { this.remove_KeyPress(value); }
        }

        event Access._PaletteButtonEvents_KeyUpEventHandler Access._PaletteButtonEvents_Event.KeyUp {
            add { this.add_KeyUp(value); }
            remove { this.remove_KeyUp(value); }
        }

        // Methods
        public void add_AfterUpdate(Access._PaletteButtonEvents_AfterUpdateEventHandler handler) {
            // Locks this object so the null test, Init, Advise and list insert happen as one step;
            // without the lock, two first subscribers could both run Init and one list would be
            // lost.
            Monitor.Enter(this);

            try {
                // This is the first subscription, or the first after everything was removed, so
                // Init finds the connection point and creates an empty list.
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                // A new helper on every call, never shared or reused, so each handler has its own
                // cookie.
                Access._PaletteButtonEvents_SinkHelper helper = new Access._PaletteButtonEvents_SinkHelper();
                int dwCookie = 0;
                // Advise makes the COM source start calling this helper and returns the cookie
                // needed later for Unadvise. If it throws, the helper is never added to the list
                // and the finally block still releases the lock.
                this.m_ConnectionPoint.Advise(helper, out dwCookie);
                // Stored on the helper because the remove methods reach the cookie only through
                // the helper they find.
                helper.m_dwCookie = dwCookie;
                // The handler is set after Advise, so a callback arriving in between finds a null
                // field and the sink skips it.
                helper.m_AfterUpdateDelegate = handler;
                // Listed only after Advise succeeded, so every listed helper holds a cookie from
                // this connection point.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                // Exit sits in finally so a failing Init or Advise never leaves the object locked.
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same sequence as add_AfterUpdate; the sink hands this handler the cancel flag as an out
        /// argument, so the handler's value is what goes back to the COM caller.
        /// </summary>
        public void add_BeforeUpdate(
            Access._PaletteButtonEvents_BeforeUpdateEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                Access._PaletteButtonEvents_SinkHelper helper = new Access._PaletteButtonEvents_SinkHelper();
                int dwCookie = 0;
                // If Init succeeded but Advise throws, the connection point stays set with an
                // empty list, and the next add skips Init and reuses it.
                this.m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_BeforeUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Click carries no arguments; the sink just calls this handler if it is the one stored in
        /// that helper.
        /// </summary>
        public void add_Click(Access._PaletteButtonEvents_ClickEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                Access._PaletteButtonEvents_SinkHelper helper = new Access._PaletteButtonEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_ClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Like BeforeUpdate, the DblClick handler receives cancel as out and must assign it.
        /// </summary>
        public void add_DblClick(Access._PaletteButtonEvents_DblClickEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                Access._PaletteButtonEvents_SinkHelper helper = new Access._PaletteButtonEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_DblClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Enter has no arguments; each call advises a fresh helper even when other Enter handlers
        /// are already connected.
        /// </summary>
        public void add_Enter(Access._PaletteButtonEvents_EnterEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                Access._PaletteButtonEvents_SinkHelper helper = new Access._PaletteButtonEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_EnterDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The Exit handler also gets cancel as an out argument.
        /// </summary>
        public void add_Exit(Access._PaletteButtonEvents_ExitEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                Access._PaletteButtonEvents_SinkHelper helper = new Access._PaletteButtonEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_ExitDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        public void add_GotFocus(Access._PaletteButtonEvents_GotFocusEventHandler handler) {
            Monitor.Enter(this);

            try {
                // If FindConnectionPoint throws inside Init, both fields stay null, so a later add
                // tries Init again.
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                Access._PaletteButtonEvents_SinkHelper helper = new Access._PaletteButtonEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_GotFocusDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// KeyCode and Shift reach this handler by ref through the sink, so any changes it makes go
        /// back to the COM caller.
        /// </summary>
        public void add_KeyDown(Access._PaletteButtonEvents_KeyDownEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                Access._PaletteButtonEvents_SinkHelper helper = new Access._PaletteButtonEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_KeyDownDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// KeyAscii reaches the handler by ref, and its final value is returned to the caller.
        /// </summary>
        public void add_KeyPress(Access._PaletteButtonEvents_KeyPressEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                Access._PaletteButtonEvents_SinkHelper helper = new Access._PaletteButtonEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_KeyPressDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Passes KeyCode and Shift by ref, the same as KeyDown.
        /// </summary>
        public void add_KeyUp(Access._PaletteButtonEvents_KeyUpEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                Access._PaletteButtonEvents_SinkHelper helper = new Access._PaletteButtonEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_KeyUpDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The list holds one helper per subscription across all events. For example, one Click and
        /// two MouseMove handlers give three helpers and three cookies.
        /// </summary>
        public void add_LostFocus(Access._PaletteButtonEvents_LostFocusEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                Access._PaletteButtonEvents_SinkHelper helper = new Access._PaletteButtonEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_LostFocusDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Button, Shift, X and Y all pass by ref, so the handler sees each one and may replace it.
        /// </summary>
        public void add_MouseDown(Access._PaletteButtonEvents_MouseDownEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                Access._PaletteButtonEvents_SinkHelper helper = new Access._PaletteButtonEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_MouseDownDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Every advised helper receives each MouseMove callback; helpers without a MouseMove
        /// handler discard it after a null test.
        /// </summary>
        public void add_MouseMove(Access._PaletteButtonEvents_MouseMoveEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                Access._PaletteButtonEvents_SinkHelper helper = new Access._PaletteButtonEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_MouseMoveDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Last of the fourteen add methods; they are identical except for the delegate field they
        /// fill.
        /// </summary>
        public void add_MouseUp(Access._PaletteButtonEvents_MouseUpEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_ConnectionPoint == null) {
                    this.Init();
                }

                Access._PaletteButtonEvents_SinkHelper helper = new Access._PaletteButtonEvents_SinkHelper();
                int dwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_MouseUpDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches one subscription by scanning the shared list for the first helper whose
        /// AfterUpdate delegate equals the handler, which for delegates means the same target and
        /// method. An unknown handler, or a call before any add, changes nothing.
        /// </summary>
        public void remove_AfterUpdate(
            Access._PaletteButtonEvents_AfterUpdateEventHandler handler) {
            Monitor.Enter(this);

            try {
                // A null list means nothing is advised, because Init never ran or everything was
                // already torn down.
                if (this.m_aEventSinkHelpers != null) {
                    // Count is read once before the loop and is stale after RemoveAt, which is why
                    // the loop breaks right after a match.
                    int count = this.m_aEventSinkHelpers.Count;

                    for (int i = 0; (i < count); i += 1) {
                        Access._PaletteButtonEvents_SinkHelper helper = ((Access._PaletteButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));

                        // The null test skips helpers holding another event's handler, whose field
                        // for this event is null.
                        if (((helper.m_AfterUpdateDelegate != null)
                                    && helper.m_AfterUpdateDelegate.Equals(handler))) {
                            // The helper leaves the list before Unadvise, so if Unadvise throws it
                            // is already gone from the list while the finally block still unlocks.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // The cookie tells the connection point which of its sinks to drop.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            // count is the size before removal, so count <= 1 means the list is
                            // now empty. Example: with helpers for Click A and KeyUp B, removing A
                            // sees count 2 and keeps the point; removing B then sees count 1 and
                            // tears it down.
                            if ((count <= 1)) {
                                // Releases the runtime wrapper of the connection point; clearing
                                // both fields makes the next add call Init again and makes later
                                // removes return at once.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            // Without the break the loop would go on to index count - 1, past the
                            // end of the shortened or nulled list, and throw; the break also
                            // limits each call to one removal.
                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same scan as remove_AfterUpdate but matching m_BeforeUpdateDelegate; a handler added
        /// twice needs two calls to drop both helpers.
        /// </summary>
        public void remove_BeforeUpdate(
            Access._PaletteButtonEvents_BeforeUpdateEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;

                    for (int i = 0; (i < count); i += 1) {
                        Access._PaletteButtonEvents_SinkHelper helper = ((Access._PaletteButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));

                        if (((helper.m_BeforeUpdateDelegate != null)
                                    && helper.m_BeforeUpdateDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if ((count <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// A handler subscribed to several events sits in separate helpers, and this method removes
        /// only its Click helper.
        /// </summary>
        public void remove_Click(Access._PaletteButtonEvents_ClickEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;

                    for (int i = 0; (i < count); i += 1) {
                        Access._PaletteButtonEvents_SinkHelper helper = ((Access._PaletteButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));

                        if (((helper.m_ClickDelegate != null)
                                    && helper.m_ClickDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if ((count <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Matching uses Equals, so a different delegate instance wrapping the same method and
        /// target still matches.
        /// </summary>
        public void remove_DblClick(Access._PaletteButtonEvents_DblClickEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;

                    for (int i = 0; (i < count); i += 1) {
                        Access._PaletteButtonEvents_SinkHelper helper = ((Access._PaletteButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));

                        if (((helper.m_DblClickDelegate != null)
                                    && helper.m_DblClickDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if ((count <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only the first matching helper in insertion order is removed; later duplicates stay
        /// advised.
        /// </summary>
        public void remove_Enter(Access._PaletteButtonEvents_EnterEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;

                    for (int i = 0; (i < count); i += 1) {
                        Access._PaletteButtonEvents_SinkHelper helper = ((Access._PaletteButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));

                        if (((helper.m_EnterDelegate != null)
                                    && helper.m_EnterDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if ((count <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Worked case: a single Exit handler subscribed alone gives count 1, so removing it
        /// unadvises and releases the connection point in the same call.
        /// </summary>
        public void remove_Exit(Access._PaletteButtonEvents_ExitEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;

                    for (int i = 0; (i < count); i += 1) {
                        Access._PaletteButtonEvents_SinkHelper helper = ((Access._PaletteButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));

                        if (((helper.m_ExitDelegate != null)
                                    && helper.m_ExitDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if ((count <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Helpers for other events are never touched here; they keep their cookies and stay
        /// advised.
        /// </summary>
        public void remove_GotFocus(Access._PaletteButtonEvents_GotFocusEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;

                    for (int i = 0; (i < count); i += 1) {
                        Access._PaletteButtonEvents_SinkHelper helper = ((Access._PaletteButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));

                        if (((helper.m_GotFocusDelegate != null)
                                    && helper.m_GotFocusDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if ((count <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removing from the middle shifts later helpers down one index, which does no harm because
        /// the loop ends at the match.
        /// </summary>
        public void remove_KeyDown(Access._PaletteButtonEvents_KeyDownEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;

                    for (int i = 0; (i < count); i += 1) {
                        Access._PaletteButtonEvents_SinkHelper helper = ((Access._PaletteButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));

                        if (((helper.m_KeyDownDelegate != null)
                                    && helper.m_KeyDownDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if ((count <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// A null handler never matches, since Equals on a non-null delegate returns false for
        /// null.
        /// </summary>
        public void remove_KeyPress(Access._PaletteButtonEvents_KeyPressEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;

                    for (int i = 0; (i < count); i += 1) {
                        Access._PaletteButtonEvents_SinkHelper helper = ((Access._PaletteButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));

                        if (((helper.m_KeyPressDelegate != null)
                                    && helper.m_KeyPressDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if ((count <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Runs under the same lock as the add methods, so a concurrent add cannot see the
        /// connection point half released.
        /// </summary>
        public void remove_KeyUp(Access._PaletteButtonEvents_KeyUpEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;

                    for (int i = 0; (i < count); i += 1) {
                        Access._PaletteButtonEvents_SinkHelper helper = ((Access._PaletteButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));

                        if (((helper.m_KeyUpDelegate != null)
                                    && helper.m_KeyUpDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if ((count <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// After the final removal the container is still held, so a later add can find the
        /// connection point again.
        /// </summary>
        public void remove_LostFocus(
            Access._PaletteButtonEvents_LostFocusEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;

                    for (int i = 0; (i < count); i += 1) {
                        Access._PaletteButtonEvents_SinkHelper helper = ((Access._PaletteButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));

                        if (((helper.m_LostFocusDelegate != null)
                                    && helper.m_LostFocusDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if ((count <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The search walks the one list shared by all fourteen events, so its length counts every
        /// subscription, not just MouseDown ones.
        /// </summary>
        public void remove_MouseDown(
            Access._PaletteButtonEvents_MouseDownEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;

                    for (int i = 0; (i < count); i += 1) {
                        Access._PaletteButtonEvents_SinkHelper helper = ((Access._PaletteButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));

                        if (((helper.m_MouseDownDelegate != null)
                                    && helper.m_MouseDownDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if ((count <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unadvise with the helper's cookie ends the connection that Advise opened for this
        /// handler.
        /// </summary>
        public void remove_MouseMove(
            Access._PaletteButtonEvents_MouseMoveEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;

                    for (int i = 0; (i < count); i += 1) {
                        Access._PaletteButtonEvents_SinkHelper helper = ((Access._PaletteButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));

                        if (((helper.m_MouseMoveDelegate != null)
                                    && helper.m_MouseMoveDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if ((count <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Last of the fourteen remove methods; all share the same locking, search and teardown and
        /// differ only in the delegate field compared.
        /// </summary>
        public void remove_MouseUp(
            Access._PaletteButtonEvents_MouseUpEventHandler handler) {
            Monitor.Enter(this);

            try {
                if (this.m_aEventSinkHelpers != null) {
                    int count = this.m_aEventSinkHelpers.Count;

                    for (int i = 0; (i < count); i += 1) {
                        Access._PaletteButtonEvents_SinkHelper helper = ((Access._PaletteButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));

                        if (((helper.m_MouseUpDelegate != null)
                                    && helper.m_MouseUpDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);

                            if ((count <= 1)) {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }

                            break;
                        }
                    }
                }
            }
            finally {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Keeps the container for later lookups and opens nothing yet; the cast throws
        /// InvalidCastException if the object does not implement IConnectionPointContainer.
        /// </summary>
        public _PaletteButtonEvents_EventProvider(object connectionPointContainer) {
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(connectionPointContainer));
        }

        /// <summary>
        /// Unadvises every helper still listed, releases the connection point and suppresses
        /// finalization.
        /// </summary>
        public void Dispose() {
            Monitor.Enter(this);

            try {
                if (this.m_ConnectionPoint != null) {
                    int count = this.m_aEventSinkHelpers.Count;

                    for (int i = 0; (i < count); i += 1) {
                        Access._PaletteButtonEvents_SinkHelper helper = ((Access._PaletteButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }

                    this.m_aEventSinkHelpers.Clear();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally {
                Monitor.Exit(this);
            }

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Called only under the lock, from an add method, when no connection point is held. Asks
        /// the container for the connection point of the event interface whose ID is built from the
        /// 16 bytes below, then starts an empty helper list.
        /// </summary>
        void Init() {
            IConnectionPoint tmp0 = null;
            Guid tmp1 = new Guid(new byte[] { 208, 204, 67, 168, 44, 110, 207, 17, 162, 25, 0, 160, 201, 5, 66, 255 });
            // If the container has no such connection point, this call throws and leaves both
            // fields null.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp1, out tmp0);
            this.m_ConnectionPoint = ((IConnectionPoint)(tmp0));
            // Created after the point is found, so a failed lookup leaves the list null and
            // removes stay no-ops.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
    }
}
