/*
 * Connects managed handlers to COM connection points in the Access namespace. Two provider classes
 * turn their public add_ and remove_ methods into Advise and Unadvise calls, and a sink class
 * receives the Initialize and Terminate callbacks for the second provider. Each provider keeps the
 * container passed to its constructor and looks up the connection point only on the first add. All
 * live sinks, whatever their event kind, sit in one shared list. Removing the last sink releases
 * the connection point, so the next add looks it up again. Every add and remove locks the provider
 * instance, because those methods read and replace the shared fields.
 */
namespace Access
{
    internal sealed partial class _CheckBoxEvents_EventProvider : _CheckBoxEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set only by the constructor and never cleared. Init queries it again each time the
        /// connection point has been released and a new handler is added.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// One entry per successful add, in insertion order, shared by every event kind. Null
        /// before the first add and again after the last remove. Insertion order decides which of
        /// several equal handlers a remove takes.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means never looked up or already released. Add methods test this field to decide
        /// whether to call Init. Remove methods test the list instead, which is safe because the
        /// two are always nulled together.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the outgoing interface identified by the bytes below,
        /// then starts an empty sink list. It is called only from add methods, under the lock,
        /// while m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            System.Guid tmp = default;
            // Guid(byte[]) requires exactly 16 bytes and throws ArgumentException for any other
            // length. The bytes are taken as given, with no parsing of text.
            byte[] guid = new byte[]
            {
                71,
                67,
                158,
                188,
                55,
                240,
                205,
                17,
                135,
                1,
                0,
                170,
                0,
                63,
                15,
                7
            };
            tmp = new System.Guid( guid );
            // If this call throws, m_ConnectionPoint stays null and no list is created. The
            // failing add then leaves no state behind, and the next add repeats the lookup.
            m_ConnectionPointContainer.FindConnectionPoint( ref tmp, out pConnectionPoint );
            m_ConnectionPoint = ( System.Runtime.InteropServices.ComTypes.IConnectionPoint )pConnectionPoint;
            // Created only after the connection point is found, so a non-null list always has a
            // usable connection point beside it.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call creates and advises a new sink, even for a handler already added. Adding the
        /// same handler twice makes two connections, and undoing that takes two remove_Click calls.
        /// </summary>
        public void add_Click( _CheckBoxEvents_ClickEventHandler eventHandler )
        {
            // Locks the provider object itself. All add and remove methods share the list and
            // connection point, so they must not interleave.
            lock( this )
            {
                // True on the very first add, and again after a remove has released the connection
                // point because the list emptied.
                if( m_ConnectionPoint == null )
                {
                    Init();
                }

                // A fresh sink per subscription. Only the Click delegate is set below, so this
                // sink's other delegate fields stay as its constructor left them.
                _CheckBoxEvents_SinkHelper eventSinkHelper = new _CheckBoxEvents_SinkHelper();

                int cookie = 0;
                // Advise runs before the delegate and cookie are stored. If it throws, the sink
                // never reaches the list and the list is left unchanged. The returned cookie is
                // what Unadvise needs later to end this exact connection.
                m_ConnectionPoint.Advise( eventSinkHelper, out cookie );
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_ClickDelegate = eventHandler;
                // The list entry keeps the sink reachable from managed code and lets remove_Click
                // find its cookie.
                m_aEventSinkHelpers.Add( eventSinkHelper );
            }
        }

        /// <summary>
        /// Removes at most one subscription: the first sink, in list order, whose Click delegate
        /// equals the handler. Delegate equality compares target and method, so a new delegate
        /// built over the same method and object still matches. If nothing matches, nothing
        /// changes.
        /// </summary>
        public void remove_Click( _CheckBoxEvents_ClickEventHandler eventHandler )
        {
            lock( this )
            {
                // A null list means nothing is subscribed right now. The method returns without
                // touching m_ConnectionPoint, which is also null then.
                if( m_aEventSinkHelpers != null )
                {
                    // The size is captured before any removal. It bounds the scan, and afterwards
                    // it tells whether the removed sink was the only one.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if( 0 < count )
                    {
                        while( true )
                        {
                            _CheckBoxEvents_SinkHelper eventSinkHelper = ( _CheckBoxEvents_SinkHelper )m_aEventSinkHelpers[index];
                            // Sinks created by other add methods carry a null Click delegate and
                            // are skipped. With list [Enter sink, Click sink h] and handler h,
                            // index 0 is skipped and index 1 matches.
                            if( eventSinkHelper.m_ClickDelegate != null && eventSinkHelper.m_ClickDelegate.Equals( eventHandler ) != false )
                            {
                                // The entry leaves the list before Unadvise. If Unadvise throws,
                                // the sink is already gone from the list and will not be matched
                                // again.
                                m_aEventSinkHelpers.RemoveAt( index );
                                m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );
                                // count is the size before RemoveAt, so count <= 1 means the list
                                // is now empty. With count 1 the connection point is released.
                                // With count 3 it stays, because two sinks of any kind remain.
                                if( count <= 1 )
                                {
                                    // Releases the runtime wrapper of the connection point and
                                    // clears both fields. A later add then runs Init again for a
                                    // fresh lookup.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }

                                // Stops after the first match, so one call undoes one add.
                                break;
                            }

                            index++;
                            // Every one of the count entries was checked without a match, so the
                            // handler was not subscribed for Click and the method returns.
                            if( index >= count )
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same path as add_Click but stores the handler in the sink's BeforeUpdate
        /// field. Because the list is shared, a BeforeUpdate subscription keeps the connection
        /// point alive after every Click handler is gone.
        /// </summary>
        public void add_BeforeUpdate( _CheckBoxEvents_BeforeUpdateEventHandler eventHandler )
        {
            lock( this )
            {
                // The first add of any event kind runs Init. Later adds of any kind reuse the same
                // connection point.
                if( m_ConnectionPoint == null )
                {
                    Init();
                }

                _CheckBoxEvents_SinkHelper eventSinkHelper = new _CheckBoxEvents_SinkHelper();

                int cookie = 0;
                // Every subscription gets its own cookie, even when all of them go through this
                // single connection point.
                m_ConnectionPoint.Advise( eventSinkHelper, out cookie );
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_BeforeUpdateDelegate = eventHandler;
                // Appended at the end of the list. Among equal BeforeUpdate handlers, the oldest
                // one is removed first.
                m_aEventSinkHelpers.Add( eventSinkHelper );
            }
        }

        /// <summary>
        /// A handler that was never added causes a scan of all entries and no change. The
        /// connection point stays as it was.
        /// </summary>
        public void remove_BeforeUpdate( _CheckBoxEvents_BeforeUpdateEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_aEventSinkHelpers != null )
                {
                    // Example: a Click sink and a BeforeUpdate sink give count 2. Removing the
                    // BeforeUpdate handler empties one slot, but count 2 is above 1, so the
                    // connection point is kept for the Click sink.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if( 0 < count )
                    {
                        while( true )
                        {
                            _CheckBoxEvents_SinkHelper eventSinkHelper = ( _CheckBoxEvents_SinkHelper )m_aEventSinkHelpers[index];
                            // Only sinks built by add_BeforeUpdate have this field set. A sink
                            // added with a null handler is skipped here, so remove with null never
                            // matches anything.
                            if( eventSinkHelper.m_BeforeUpdateDelegate != null && eventSinkHelper.m_BeforeUpdateDelegate.Equals( eventHandler ) != false )
                            {
                                m_aEventSinkHelpers.RemoveAt( index );
                                // The stored cookie pairs this call with the Advise made in
                                // add_BeforeUpdate.
                                m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );
                                if( count <= 1 )
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }

                                break;
                            }

                            index++;
                            if( index >= count )
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advises a new sink whose only assigned delegate is AfterUpdate. A null handler is stored
        /// as it is.
        /// </summary>
        public void add_AfterUpdate( _CheckBoxEvents_AfterUpdateEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_ConnectionPoint == null )
                {
                    Init();
                }

                _CheckBoxEvents_SinkHelper eventSinkHelper = new _CheckBoxEvents_SinkHelper();

                int cookie = 0;
                // If Advise throws on the very first add, Init has already set the connection
                // point and an empty list. Both stay, and later adds reuse them.
                m_ConnectionPoint.Advise( eventSinkHelper, out cookie );
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_AfterUpdateDelegate = eventHandler;
                m_aEventSinkHelpers.Add( eventSinkHelper );
            }
        }

        /// <summary>
        /// Example with duplicates: list [AfterUpdate h, Click g, AfterUpdate h] and handler h.
        /// Index 0 matches and is removed, leaving [Click g, AfterUpdate h]. So h is still
        /// subscribed once, and count 3 keeps the connection point.
        /// </summary>
        public void remove_AfterUpdate( _CheckBoxEvents_AfterUpdateEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_aEventSinkHelpers != null )
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if( 0 < count )
                    {
                        while( true )
                        {
                            // The cast assumes every list entry is a _CheckBoxEvents_SinkHelper,
                            // which holds because only this class's add methods fill the list.
                            _CheckBoxEvents_SinkHelper eventSinkHelper = ( _CheckBoxEvents_SinkHelper )m_aEventSinkHelpers[index];
                            if( eventSinkHelper.m_AfterUpdateDelegate != null && eventSinkHelper.m_AfterUpdateDelegate.Equals( eventHandler ) != false )
                            {
                                m_aEventSinkHelpers.RemoveAt( index );
                                m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );
                                // This releases only when this sink was the last subscription of
                                // any kind, not merely the last AfterUpdate one.
                                if( count <= 1 )
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }

                                break;
                            }

                            index++;
                            if( index >= count )
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same subscription path, storing the handler in the Enter field of a new sink.
        /// </summary>
        public void add_Enter( _CheckBoxEvents_EnterEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_ConnectionPoint == null )
                {
                    Init();
                }

                _CheckBoxEvents_SinkHelper eventSinkHelper = new _CheckBoxEvents_SinkHelper();

                int cookie = 0;
                // One connection per call. Two adds of one Enter handler give two cookies and two
                // list entries.
                m_ConnectionPoint.Advise( eventSinkHelper, out cookie );
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_EnterDelegate = eventHandler;
                m_aEventSinkHelpers.Add( eventSinkHelper );
            }
        }

        /// <summary>
        /// Same logic as the other remove methods, matching on the Enter field. The condition tests
        /// Equals directly instead of comparing it with false, which gives the same result.
        /// </summary>
        public void remove_Enter(_CheckBoxEvents_EnterEventHandler eventHandler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        while (true)
                        {
                            _CheckBoxEvents_SinkHelper eventSinkHelper = (_CheckBoxEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Delegate Equals with a null argument returns false. Together with
                            // the null check on the stored delegate, this keeps null handlers from
                            // ever matching.
                            if (eventSinkHelper.m_EnterDelegate != null && eventSinkHelper.m_EnterDelegate.Equals(eventHandler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // With a single Enter sink and nothing else subscribed, count is
                                // 1. This branch then releases the connection point and clears the
                                // list.
                                if (count <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                            if (index >= count)
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an Exit subscription through a fresh sink. It triggers Init if no connection point
        /// is held.
        /// </summary>
        public void add_Exit( _CheckBoxEvents_ExitEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_ConnectionPoint == null )
                {
                    Init();
                }

                _CheckBoxEvents_SinkHelper eventSinkHelper = new _CheckBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise( eventSinkHelper, out cookie );
                eventSinkHelper.m_dwCookie = cookie;
                // The delegate is stored after Advise, so for a moment the advised sink has no
                // Exit handler set.
                eventSinkHelper.m_ExitDelegate = eventHandler;
                m_aEventSinkHelpers.Add( eventSinkHelper );
            }
        }

        /// <summary>
        /// Removes the earliest matching Exit subscription and releases the connection point if
        /// that emptied the shared list.
        /// </summary>
        public void remove_Exit( _CheckBoxEvents_ExitEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_aEventSinkHelpers != null )
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if( 0 < count )
                    {
                        while( true )
                        {
                            _CheckBoxEvents_SinkHelper eventSinkHelper = ( _CheckBoxEvents_SinkHelper )m_aEventSinkHelpers[index];
                            if( eventSinkHelper.m_ExitDelegate != null && eventSinkHelper.m_ExitDelegate.Equals( eventHandler ) != false )
                            {
                                m_aEventSinkHelpers.RemoveAt( index );
                                // The cookie was stored right after Advise, so every listed sink
                                // has the cookie of its own connection.
                                m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );
                                if( count <= 1 )
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }

                                break;
                            }

                            index++;
                            if( index >= count )
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a GotFocus subscription. Adds and removes may come from different threads, since
        /// every one of them takes the same lock.
        /// </summary>
        public void add_GotFocus( _CheckBoxEvents_GotFocusEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_ConnectionPoint == null )
                {
                    Init();
                }

                _CheckBoxEvents_SinkHelper eventSinkHelper = new _CheckBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise( eventSinkHelper, out cookie );
                eventSinkHelper.m_dwCookie = cookie;
                // Only the GotFocus field of this sink is assigned here.
                eventSinkHelper.m_GotFocusDelegate = eventHandler;
                m_aEventSinkHelpers.Add( eventSinkHelper );
            }
        }

        /// <summary>
        /// Scans in insertion order and stops at the first equal GotFocus delegate.
        /// </summary>
        public void remove_GotFocus( _CheckBoxEvents_GotFocusEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_aEventSinkHelpers != null )
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if( 0 < count )
                    {
                        while( true )
                        {
                            _CheckBoxEvents_SinkHelper eventSinkHelper = ( _CheckBoxEvents_SinkHelper )m_aEventSinkHelpers[index];
                            // A sink created for LostFocus or any other event has a null GotFocus
                            // delegate, so it is skipped here.
                            if( eventSinkHelper.m_GotFocusDelegate != null && eventSinkHelper.m_GotFocusDelegate.Equals( eventHandler ) != false )
                            {
                                m_aEventSinkHelpers.RemoveAt( index );
                                m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );
                                if( count <= 1 )
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }

                                break;
                            }

                            index++;
                            if( index >= count )
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a LostFocus subscription through its own sink and connection.
        /// </summary>
        public void add_LostFocus( _CheckBoxEvents_LostFocusEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_ConnectionPoint == null )
                {
                    Init();
                }

                _CheckBoxEvents_SinkHelper eventSinkHelper = new _CheckBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise( eventSinkHelper, out cookie );
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_LostFocusDelegate = eventHandler;
                m_aEventSinkHelpers.Add( eventSinkHelper );
            }
        }

        /// <summary>
        /// Removes one LostFocus subscription. The connection point is released only when no
        /// subscription of any kind remains.
        /// </summary>
        public void remove_LostFocus( _CheckBoxEvents_LostFocusEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_aEventSinkHelpers != null )
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if( 0 < count )
                    {
                        while( true )
                        {
                            _CheckBoxEvents_SinkHelper eventSinkHelper = ( _CheckBoxEvents_SinkHelper )m_aEventSinkHelpers[index];
                            // Matching uses delegate equality, not reference identity of the
                            // delegate object.
                            if( eventSinkHelper.m_LostFocusDelegate != null && eventSinkHelper.m_LostFocusDelegate.Equals( eventHandler ) != false )
                            {
                                m_aEventSinkHelpers.RemoveAt( index );
                                m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );
                                if( count <= 1 )
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }

                                break;
                            }

                            index++;
                            if( index >= count )
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a DblClick subscription. This is independent of any Click subscription for the same
        /// handler, since each uses a different field and a different sink.
        /// </summary>
        public void add_DblClick( _CheckBoxEvents_DblClickEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_ConnectionPoint == null )
                {
                    Init();
                }

                _CheckBoxEvents_SinkHelper eventSinkHelper = new _CheckBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise( eventSinkHelper, out cookie );
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_DblClickDelegate = eventHandler;
                m_aEventSinkHelpers.Add( eventSinkHelper );
            }
        }

        /// <summary>
        /// Removing a DblClick handler never affects a Click sink, even one that holds the same
        /// method, because only the DblClick field is compared.
        /// </summary>
        public void remove_DblClick( _CheckBoxEvents_DblClickEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_aEventSinkHelpers != null )
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if( 0 < count )
                    {
                        while( true )
                        {
                            _CheckBoxEvents_SinkHelper eventSinkHelper = ( _CheckBoxEvents_SinkHelper )m_aEventSinkHelpers[index];
                            if( eventSinkHelper.m_DblClickDelegate != null && eventSinkHelper.m_DblClickDelegate.Equals( eventHandler ) != false )
                            {
                                m_aEventSinkHelpers.RemoveAt( index );
                                m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );
                                if( count <= 1 )
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }

                                break;
                            }

                            index++;
                            if( index >= count )
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a MouseDown subscription through a new sink.
        /// </summary>
        public void add_MouseDown( _CheckBoxEvents_MouseDownEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_ConnectionPoint == null )
                {
                    Init();
                }

                _CheckBoxEvents_SinkHelper eventSinkHelper = new _CheckBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise( eventSinkHelper, out cookie );
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_MouseDownDelegate = eventHandler;
                m_aEventSinkHelpers.Add( eventSinkHelper );
            }
        }

        /// <summary>
        /// Removes the first MouseDown sink whose delegate equals the handler.
        /// </summary>
        public void remove_MouseDown( _CheckBoxEvents_MouseDownEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_aEventSinkHelpers != null )
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if( 0 < count )
                    {
                        while( true )
                        {
                            _CheckBoxEvents_SinkHelper eventSinkHelper = ( _CheckBoxEvents_SinkHelper )m_aEventSinkHelpers[index];
                            // Example: list [MouseDown a, MouseDown b] and handler b. Index 0 does
                            // not match, index 1 does, and count 2 keeps the connection point.
                            if( eventSinkHelper.m_MouseDownDelegate != null && eventSinkHelper.m_MouseDownDelegate.Equals( eventHandler ) != false )
                            {
                                m_aEventSinkHelpers.RemoveAt( index );
                                m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );
                                if( count <= 1 )
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }

                                break;
                            }

                            index++;
                            if( index >= count )
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a MouseMove subscription. Every call costs one Advise, so repeated adds of one
        /// handler build up separate connections.
        /// </summary>
        public void add_MouseMove( _CheckBoxEvents_MouseMoveEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_ConnectionPoint == null )
                {
                    Init();
                }

                _CheckBoxEvents_SinkHelper eventSinkHelper = new _CheckBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise( eventSinkHelper, out cookie );
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_MouseMoveDelegate = eventHandler;
                m_aEventSinkHelpers.Add( eventSinkHelper );
            }
        }

        /// <summary>
        /// Removes one MouseMove subscription per call.
        /// </summary>
        public void remove_MouseMove( _CheckBoxEvents_MouseMoveEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_aEventSinkHelpers != null )
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if( 0 < count )
                    {
                        while( true )
                        {
                            _CheckBoxEvents_SinkHelper eventSinkHelper = ( _CheckBoxEvents_SinkHelper )m_aEventSinkHelpers[index];
                            // A matching sink is removed even while other MouseMove sinks remain.
                            // Those keep the connection point alive.
                            if( eventSinkHelper.m_MouseMoveDelegate != null && eventSinkHelper.m_MouseMoveDelegate.Equals( eventHandler ) != false )
                            {
                                m_aEventSinkHelpers.RemoveAt( index );
                                m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );
                                if( count <= 1 )
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }

                                break;
                            }

                            index++;
                            if( index >= count )
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a MouseUp subscription through a fresh sink and a fresh cookie.
        /// </summary>
        public void add_MouseUp( _CheckBoxEvents_MouseUpEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_ConnectionPoint == null )
                {
                    Init();
                }

                _CheckBoxEvents_SinkHelper eventSinkHelper = new _CheckBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise( eventSinkHelper, out cookie );
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_MouseUpDelegate = eventHandler;
                m_aEventSinkHelpers.Add( eventSinkHelper );
            }
        }

        /// <summary>
        /// Removes one MouseUp subscription. If the list is null, for example after every handler
        /// was removed, this returns at once.
        /// </summary>
        public void remove_MouseUp( _CheckBoxEvents_MouseUpEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_aEventSinkHelpers != null )
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if( 0 < count )
                    {
                        while( true )
                        {
                            _CheckBoxEvents_SinkHelper eventSinkHelper = ( _CheckBoxEvents_SinkHelper )m_aEventSinkHelpers[index];
                            if( eventSinkHelper.m_MouseUpDelegate != null && eventSinkHelper.m_MouseUpDelegate.Equals( eventHandler ) != false )
                            {
                                m_aEventSinkHelpers.RemoveAt( index );
                                m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );
                                if( count <= 1 )
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }

                                break;
                            }

                            index++;
                            if( index >= count )
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a KeyDown subscription.
        /// </summary>
        public void add_KeyDown( _CheckBoxEvents_KeyDownEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_ConnectionPoint == null )
                {
                    Init();
                }

                _CheckBoxEvents_SinkHelper eventSinkHelper = new _CheckBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise( eventSinkHelper, out cookie );
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_KeyDownDelegate = eventHandler;
                m_aEventSinkHelpers.Add( eventSinkHelper );
            }
        }

        /// <summary>
        /// Removes the earliest matching KeyDown subscription.
        /// </summary>
        public void remove_KeyDown( _CheckBoxEvents_KeyDownEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_aEventSinkHelpers != null )
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if( 0 < count )
                    {
                        while( true )
                        {
                            _CheckBoxEvents_SinkHelper eventSinkHelper = ( _CheckBoxEvents_SinkHelper )m_aEventSinkHelpers[index];
                            // Only sinks created by add_KeyDown have this field non-null.
                            if( eventSinkHelper.m_KeyDownDelegate != null && eventSinkHelper.m_KeyDownDelegate.Equals( eventHandler ) != false )
                            {
                                m_aEventSinkHelpers.RemoveAt( index );
                                m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );
                                if( count <= 1 )
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }

                                break;
                            }

                            index++;
                            if( index >= count )
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a KeyPress subscription through its own sink.
        /// </summary>
        public void add_KeyPress( _CheckBoxEvents_KeyPressEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_ConnectionPoint == null )
                {
                    Init();
                }

                _CheckBoxEvents_SinkHelper eventSinkHelper = new _CheckBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise( eventSinkHelper, out cookie );
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_KeyPressDelegate = eventHandler;
                m_aEventSinkHelpers.Add( eventSinkHelper );
            }
        }

        /// <summary>
        /// Removes one KeyPress subscription and releases the connection point only if the list
        /// became empty.
        /// </summary>
        public void remove_KeyPress( _CheckBoxEvents_KeyPressEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_aEventSinkHelpers != null )
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if( 0 < count )
                    {
                        while( true )
                        {
                            _CheckBoxEvents_SinkHelper eventSinkHelper = ( _CheckBoxEvents_SinkHelper )m_aEventSinkHelpers[index];
                            if( eventSinkHelper.m_KeyPressDelegate != null && eventSinkHelper.m_KeyPressDelegate.Equals( eventHandler ) != false )
                            {
                                m_aEventSinkHelpers.RemoveAt( index );
                                m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );
                                if( count <= 1 )
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }

                                break;
                            }

                            index++;
                            if( index >= count )
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a KeyUp subscription through its own sink and connection.
        /// </summary>
        public void add_KeyUp( _CheckBoxEvents_KeyUpEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_ConnectionPoint == null )
                {
                    Init();
                }

                _CheckBoxEvents_SinkHelper eventSinkHelper = new _CheckBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise( eventSinkHelper, out cookie );
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_KeyUpDelegate = eventHandler;
                m_aEventSinkHelpers.Add( eventSinkHelper );
            }
        }

        /// <summary>
        /// Removes one KeyUp subscription. A handler that is not subscribed leaves everything
        /// unchanged.
        /// </summary>
        public void remove_KeyUp( _CheckBoxEvents_KeyUpEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_aEventSinkHelpers != null )
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if( 0 < count )
                    {
                        while( true )
                        {
                            _CheckBoxEvents_SinkHelper eventSinkHelper = ( _CheckBoxEvents_SinkHelper )m_aEventSinkHelpers[index];
                            if( eventSinkHelper.m_KeyUpDelegate != null && eventSinkHelper.m_KeyUpDelegate.Equals( eventHandler ) != false )
                            {
                                m_aEventSinkHelpers.RemoveAt( index );
                                m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );
                                // Example: KeyUp h is the only subscription, so count is 1 and the
                                // connection point is released. A later add of any kind then looks
                                // it up again.
                                if( count <= 1 )
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }

                                break;
                            }

                            index++;
                            if( index >= count )
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the source object as a connection point container. The explicit cast throws
        /// InvalidCastException here if the object does not implement that interface. The
        /// connection point itself is looked up only on the first add.
        /// </summary>
        public _CheckBoxEvents_EventProvider( object ObjectWithConnectionPoint )
        {
            m_ConnectionPointContainer = ( System.Runtime.InteropServices.ComTypes.IConnectionPointContainer )ObjectWithConnectionPoint;
        }

        /// <summary>
        /// Calls Finalize directly, then GC.SuppressFinalize. Suppressing finalization keeps the
        /// garbage collector from finalizing this object again later.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM sees only the
    /// interfaces this class implements. The FHidden flag marks the type as hidden in the type
    /// library.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.None )]
    [System.Runtime.InteropServices.TypeLibType( System.Runtime.InteropServices.TypeLibTypeFlags.FHidden )]
    public sealed class _DummyEvents_SinkHelper : _DummyEvents
    {
        /// <summary>
        /// Public so the provider can set it after Advise. The provider assigns only one of the two
        /// delegate fields per sink.
        /// </summary>
        public _DummyEvents_InitializeEventHandler m_InitializeDelegate;

        public _DummyEvents_TerminateEventHandler m_TerminateDelegate;

        /// <summary>
        /// Holds the cookie returned by Advise. The provider passes it to Unadvise when this sink's
        /// subscription is removed.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Called by the event source through _DummyEvents. A sink created for Terminate has a null
        /// Initialize delegate, so this call does nothing for it.
        /// </summary>
        public void Initialize()
        {
            if( m_InitializeDelegate != null )
            {
                m_InitializeDelegate();
            }
        }

        /// <summary>
        /// Runs the Terminate handler if one was stored. The null check makes this a no-op for
        /// sinks created by add_Initialize.
        /// </summary>
        public void Terminate()
        {
            if( m_TerminateDelegate != null )
            {
                m_TerminateDelegate();
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly creates sinks. The provider must fill in the
        /// cookie and one delegate after Advise succeeds.
        /// </summary>
        internal _DummyEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_InitializeDelegate = null;
            m_TerminateDelegate = null;
        }
    }

    internal sealed partial class _DummyEvents_EventProvider : _DummyEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor. Init uses it to find the connection point for the
        /// Initialize and Terminate events.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Shared by Initialize and Terminate subscriptions. Null whenever no subscription exists.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Non-null exactly while the list is non-null. Add methods decide on Init by testing this
        /// field.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Same lookup as the check box provider's Init, but for the outgoing interface given by
        /// this different 16-byte identifier.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            System.Guid tmp = default;
            byte[] guid = new byte[]
            {
                0,
                49,
                191,
                88,
                128,
                181,
                207,
                17,
                137,
                168,
                0,
                160,
                201,
                5,
                65,
                41
            };
            tmp = new System.Guid( guid );
            // If the lookup throws, both fields stay null, so the failing add leaves nothing
            // behind.
            m_ConnectionPointContainer.FindConnectionPoint( ref tmp, out pConnectionPoint );
            m_ConnectionPoint = ( System.Runtime.InteropServices.ComTypes.IConnectionPoint )pConnectionPoint;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Advises a new _DummyEvents_SinkHelper whose only assigned delegate is Initialize. Adding
        /// the same handler twice makes two connections.
        /// </summary>
        public void add_Initialize( _DummyEvents_InitializeEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_ConnectionPoint == null )
                {
                    Init();
                }

                _DummyEvents_SinkHelper eventSinkHelper = new _DummyEvents_SinkHelper();

                int cookie = 0;
                // The sink's Initialize method checks for null, so a callback arriving before the
                // delegate is stored is ignored.
                m_ConnectionPoint.Advise( eventSinkHelper, out cookie );
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_InitializeDelegate = eventHandler;
                m_aEventSinkHelpers.Add( eventSinkHelper );
            }
        }

        /// <summary>
        /// Removes the first sink in insertion order whose Initialize delegate equals the handler,
        /// then unadvises its cookie.
        /// </summary>
        public void remove_Initialize( _DummyEvents_InitializeEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_aEventSinkHelpers != null )
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if( 0 < count )
                    {
                        while( true )
                        {
                            _DummyEvents_SinkHelper eventSinkHelper = ( _DummyEvents_SinkHelper )m_aEventSinkHelpers[index];
                            // Sinks created by add_Terminate have a null Initialize delegate and
                            // are skipped.
                            if( eventSinkHelper.m_InitializeDelegate != null && eventSinkHelper.m_InitializeDelegate.Equals( eventHandler ) != false )
                            {
                                m_aEventSinkHelpers.RemoveAt( index );
                                m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );
                                // Example: one Initialize and one Terminate subscription give
                                // count 2. Removing the Initialize one keeps the connection point
                                // for the Terminate sink.
                                if( count <= 1 )
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }

                                break;
                            }

                            index++;
                            if( index >= count )
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a Terminate subscription through its own sink and cookie. It triggers Init if no
        /// connection point is held.
        /// </summary>
        public void add_Terminate( _DummyEvents_TerminateEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_ConnectionPoint == null )
                {
                    Init();
                }

                _DummyEvents_SinkHelper eventSinkHelper = new _DummyEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise( eventSinkHelper, out cookie );
                eventSinkHelper.m_dwCookie = cookie;
                eventSinkHelper.m_TerminateDelegate = eventHandler;
                m_aEventSinkHelpers.Add( eventSinkHelper );
            }
        }

        /// <summary>
        /// Removes one Terminate subscription. When it was the last sink of either kind, it
        /// releases the connection point and clears the list.
        /// </summary>
        public void remove_Terminate( _DummyEvents_TerminateEventHandler eventHandler )
        {
            lock( this )
            {
                if( m_aEventSinkHelpers != null )
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if( 0 < count )
                    {
                        while( true )
                        {
                            _DummyEvents_SinkHelper eventSinkHelper = ( _DummyEvents_SinkHelper )m_aEventSinkHelpers[index];
                            // Delegate equality matches an equal handler even if it is a different
                            // delegate instance. A null stored delegate never matches.
                            if( eventSinkHelper.m_TerminateDelegate != null && eventSinkHelper.m_TerminateDelegate.Equals( eventHandler ) != false )
                            {
                                m_aEventSinkHelpers.RemoveAt( index );
                                m_ConnectionPoint.Unadvise( eventSinkHelper.m_dwCookie );
                                if( count <= 1 )
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject( m_ConnectionPoint );
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }

                                break;
                            }

                            index++;
                            if( index >= count )
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Casts the source object to a connection point container; this throws
        /// InvalidCastException if the object does not implement it. No COM lookup happens until
        /// the first add.
        /// </summary>
        public _DummyEvents_EventProvider( object ObjectWithConnectionPoint )
        {
            m_ConnectionPointContainer = ( System.Runtime.InteropServices.ComTypes.IConnectionPointContainer )ObjectWithConnectionPoint;
        }

        /// <summary>
        /// Calls Finalize and then tells the garbage collector not to finalize this object again.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
