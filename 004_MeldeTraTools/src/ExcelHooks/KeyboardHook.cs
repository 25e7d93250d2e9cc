/*
 * Intercepts keystrokes through a keyboard hook and, while Excel.Running is true, delivers them
 * directly to a chosen window. That window is the focused control, the capture window, the
 * top-level window of class #32768, or a focused window inside one of Excel.DockHosts. Keys for
 * controls outside any Form are pre-processed and sent synchronously, with their character
 * messages generated and drained, and are then swallowed. Registered shortcuts and keys for
 * controls in a Form go on down the hook chain.
 */
using System;
using System.Windows.Forms;

using MeldeTra.Tools.WindowsHooks;

namespace MeldeTra.Tools.ExcelHooks
{
	public sealed class KeyboardHook : Hook
	{
		public KeyboardHook() : base(HookType.WH_KEYBOARD)
		{
			m_pfnHookProc = new HookProc(CoreHookProc);
		}

		private int CoreHookProc(int code, IntPtr wParam, IntPtr lParam)
		{
			// For WH_KEYBOARD, wParam is the virtual-key code and lParam packs the repeat count,
			// scan code and transition flags; negative codes must be passed on untouched.
			if ( code < 0 || code != (int)HookCode.HC_ACTION || !Excel.Running )
				return CallNextHookEx(code, wParam, lParam);

			IntPtr next = m_hHook;
			Keys key = (Keys)wParam.ToInt32();
		    
			// at this point we need to get the handle
			// of the control that should receive the keypress
			IntPtr hFocus = User32.GetFocus();
			Control ctlFocus = Control.FromHandle ( hFocus );

			// also gotta check to see if mouse has been captured
			// in which case it's likely a keyboard/mouse msg should be
			// sent to the control that has the capture
			IntPtr hCapture = User32.GetCapture();
			Control ctlMouseCapture = Control.FromHandle ( hCapture );

			// now we basically figure out what control to 
			// to send the message to
			IntPtr hTarget = IntPtr.Zero;

			// first we need to see if focus is an actual
			// control, otherwise this is irrelevant
			if ( ctlFocus != null )
			{
				hTarget = hFocus;
			}

			// look for mouse capture - this is used for events
			// that never actually get delivered via the regular
			// message loop - the best example is combobox, where
			// the dropdown button is an actual control, but not
			// the textbox - you can draw and scroll the dropdown
			// even though the textbox still has focus - the scenario
			// in this case is to account for focus change after
			// the dropdown has been drawn but focus control hasn't had
			// a chance to process WM_SETFOCUS yet
			if ( ctlMouseCapture != null )
			{
				if ( ctlFocus != null )
				{
					// this is kinda a non-standard case, the mouse has
					// been captured, but the focus control is also valid
					// and there's a very good chance that we have to also
					// handle one thing, for combobox, we need to separate
					// dropdown listbox from combobox...

					// class name of combobox is ComboBox, class name of
					// dropdown listbox is #32768
					hTarget = User32.FindWindowEx
						(IntPtr.Zero, IntPtr.Zero, "#32768", null);
				}
				else
				{
					// setfocus hasn't happened yet, but there is mouse
					// capture and that's the object that needs the messages
					hTarget = hCapture;
				}
			}

			// if focus control could not be found, but a DockHost window
			// is the ancestor of current window with focus, send message
			// to that (special purpose handling)
			if ( hTarget == IntPtr.Zero )
			{
				foreach ( DockHost dh in Excel.DockHosts )
				{
					if ( User32.IsChild(dh.Handle, hFocus) )
					{
						hTarget = hFocus;
						break;
					}
				}
			}

			// if there's actually a target for this message
			// let's process it, otherwise ignore keyboard input
			if ( hTarget != IntPtr.Zero )
			{
				// Bit 31 of lParam is set while the key is being released. Example: 0xC01E0001 has
				// it set, so the message is rebuilt as WM_KEYUP.
				int lKeyUp = unchecked((int)0x80000000);
				bool keyUp = ((lParam.ToInt32() & lKeyUp) != 0);

				// Bit 29 of lParam is the context code, set while Alt is held down.
				int lAltDown = 0x20000000;
				bool altDown = ((lParam.ToInt32() & lAltDown) != 0);

				Msgs msg = (altDown
					? (keyUp ? Msgs.WM_SYSKEYUP:Msgs.WM_SYSKEYDOWN)
					: (keyUp ? Msgs.WM_KEYUP:Msgs.WM_KEYDOWN));
				Message m = Message.Create(hTarget, (int)msg, wParam, lParam);

				Control ctlTarget = Control.FromHandle(hTarget);
				Form parent = ((ctlTarget != null) ? ctlTarget.FindForm () : null);
				// Only targets with no enclosing top-level Form are handled below; a key for a
				// control inside a Form falls through to the next hook, and that form's own loop
				// handles it.
				Form rootform = ((parent != null) ? parent.TopLevelControl : null) as Form;

				if ( rootform == null )
				{
					// registered shortcut keys are passed on to the next hook
					if ( Excel.Shortcuts.IsRegistered(m.WParam) )
						return Hook.CallNextHookEx(next, code, wParam, lParam);

					// Gives the Windows Forms control first claim on command and dialog keys; if
					// it reports the key handled, nothing more is sent.
					bool preprocessed = ((ctlTarget != null) ? ctlTarget.PreProcessMessage(ref m) : false);

					if ( !preprocessed )
					{
						// it's likely that PreProcessMsg would only handle
						// FORM related message, in which case we should explicitly
						// call SendMessage, at least when not form - create
						// a MSG structure and put the data in here, then forward
						// it through to the appropriate destination WndProc

						IntPtr ptDummy = User32.GetMessagePos();

						// it's unlikely that point parts will exceed 2bytes
						int x = ptDummy.ToInt32() & 0xffff;
						int y = ptDummy.ToInt32() >> 16;
						int time = ((IntPtr)User32.GetMessageTime()).ToInt32();
						MSG msgHack = new MSG();
						msgHack.message = msg;
						msgHack.wParam = wParam;
						msgHack.lParam = lParam;
						msgHack.pt_x = x;
						msgHack.pt_y = y;
						msgHack.time = time;
						msgHack.hwnd = hTarget;

						User32.SendMessage(hTarget, (int)msg, wParam, lParam);

						// TranslateMessage posts any WM_CHAR or WM_SYSCHAR to the target's queue,
						// and the loop pulls those from the keyboard range and sends them at once,
						// so the character arrives together with its key-down.
						if ( !keyUp )
						{
							// the whole keyboard message range is processed,
							// including WM_CHAR so we can detect Alt-Keypress
							if ( User32.TranslateMessage(ref msgHack) )
							{
								while ( User32.PeekMessage(
									ref msgHack, hTarget, 
									(int)Msgs.WM_KEYFIRST, (int)Msgs.WM_KEYLAST, 
									PeekMessageFlags.PM_REMOVE) )
								{
									User32.SendMessage(hTarget, (int)msgHack.message, 
										msgHack.wParam, msgHack.lParam);
								}
							}
						}
					}

					// A nonzero return from a keyboard hook discards the keystroke, so the key
					// already delivered here is not delivered a second time through the normal
					// path.
					return 1;
				}
			}

			return Hook.CallNextHookEx(next, code, wParam, lParam);
		}
	}
}
