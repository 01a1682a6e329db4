/*
 * Lists smart-card readers, connects to and disconnects from a card, and watches one reader for
 * card insertion and removal, using native smart-card calls exposed by ManagedSmartCardHelper. The
 * context handle hContext0 is set by InitializeContext (which Connect and Readers call) or by
 * InitializeCardReader. Readers releases that context at its end, and Connect establishes a fresh
 * one. Connect stores the card handle in m_hCard for Disconnect. InitializeCardReader blocks in a
 * polling loop that pumps Windows Forms messages and raises CardInserted or CardRemoved until
 * detect_need turns false.
 */
using System;
using System.Runtime.InteropServices; 

namespace CYVETO.WinControls.Crypto.UI
{
    /// <summary>
    /// Carries no data, so handlers learn only which event fired.
    /// </summary>
    public class CardEvents : EventArgs
    {
    }

    public class SmartCardAPIRev2
    {

        /// <summary>
        /// Starts at 1; after a successful Connect it holds the protocol the connection uses. Its
        /// size also sets the size of the buffer that receives that value.
        /// </summary>
        uint m_nProtocol = 1;
        const uint SCARD_SCOPE_USER = 0;            // Scope is user.
        const uint SCARD_SCOPE_TERMINAL = 1;        // Scope is terminal.
        const uint SCARD_SCOPE_SYSTEM = 2;          // Scope is system.
        /// <summary>
        /// Compared with m_hCard, where zero means no card handle has been obtained.
        /// </summary>
        const uint NULL = 0;
   
        /// <summary>
        /// Loop condition for InitializeCardReader; setting it to false from a handler ends the
        /// watch after the current pass.
        /// </summary>
        public bool detect_need = true;

        /// <summary>
        /// Values that Disconnect passes to SCardDisconnect as the disposition of the card.
        /// </summary>
        public enum DC : int
        {
            LEAVE = 0x0001,
            RESET = 0x0002,
            UNPOWER = 0x0003,
            EJECT = 0x0004
        }

        /// <summary>
        /// Bit flags that Connect passes as the preferred protocols; ANY equals T0 | T1 (1 | 2 =
        /// 3).
        /// </summary>
        public enum PROTOCOL : int
        {
            UN = 0,
            T0 = 0x0001,
            T1 = 0x0002,
            RAW = 0x10000,
            DEF = unchecked((int)0x80000000),
            ANY = 0x0003
        };

        /// <summary>
        /// Passed by Connect as the sharing mode of the connection.
        /// </summary>
        public enum SHM : int
        {
            EX = 0x0001,
            SH = 0x0002,
            D = 0x0003,
        }

        /// <summary>
        /// Reader state bits tested against the event state from SCardGetStatusChange; several can
        /// be set at once, for example 0x22 is PRESENT plus CHANGED.
        /// </summary>
        private enum CSTATE : int
        {
            UNAWARE = 0x00000000,
            IGNORE = 0x00000001,
            CHANGED = 0x00000002,
            UNKNOWN = 0x00000004,
            UNAVAILABLE = 0x00000008,
            EMPTY = 0x00000010,
            PRESENT = 0x00000020,
            ATRMATCH = 0x00000040,
            EXCLUSIVE = 0x00000080,
            INUSE = 0x00000100,
            MUTE = 0x00000200,
            UNPOWERED = 0x00000400
        }

        public enum ERRORS : int
        {
            SCARD_F_INTERNAL_ERROR = unchecked((int)0x80100001),
            SCARD_E_CANCELLED = unchecked((int)0x80100002),
            SCARD_E_INVALID_HANDLE = unchecked((int)0x80100003),
            SCARD_E_INVALID_PARAMETER = unchecked((int)0x80100004),
            SCARD_E_INVALID_TARGET = unchecked((int)0x80100005),
            SCARD_E_NO_MEMORY = unchecked((int)0x80100006),
            SCARD_F_WAITED_TOO_LONG = unchecked((int)0x80100007),
            SCARD_E_INSUFFICIENT_BUFFER = unchecked((int)0x80100008),
            SCARD_E_UNKNOWN_READER = unchecked((int)0x80100009),
            SCARD_E_TIMEOUT = unchecked((int)0x8010000A),
            SCARD_E_SHARING_VIOLATION = unchecked((int)0x8010000B),
            SCARD_E_NO_SMARTCARD = unchecked((int)0x8010000C),
            SCARD_E_UNKNOWN_CARD = unchecked((int)0x8010000D),
            SCARD_E_CANT_DISPOSE = unchecked((int)0x8010000E),
            SCARD_E_PROTO_MISMATCH = unchecked((int)0x8010000F),
            SCARD_E_NOT_READY = unchecked((int)0x80100010),
            SCARD_E_INVALID_VALUE = unchecked((int)0x80100011),
            SCARD_E_SYSTEM_CANCELLED = unchecked((int)0x80100012),
            SCARD_F_COMM_ERROR = unchecked((int)0x80100013),
            SCARD_F_UNKNOWN_ERROR = unchecked((int)0x80100014),
            SCARD_E_INVALID_ATR = unchecked((int)0x80100015),
            SCARD_E_NOT_TRANSACTED = unchecked((int)0x80100016),
            SCARD_E_READER_UNAVAILABLE = unchecked((int)0x80100017),
            SCARD_P_SHUTDOWN = unchecked((int)0x80100018),
            SCARD_E_PCI_TOO_SMALL = unchecked((int)0x80100019),
            SCARD_E_READER_UNSUPPORTED = unchecked((int)0x8010001A),
            SCARD_E_DUPLICATE_READER = unchecked((int)0x8010001B),
            SCARD_E_CARD_UNSUPPORTED = unchecked((int)0x8010001C),
            SCARD_E_NO_SERVICE = unchecked((int)0x8010001D),
            SCARD_E_SERVICE_STOPPED = unchecked((int)0x8010001E),
            SCARD_W_UNSUPPORTED_CARD = unchecked((int)0x80100065),
            SCARD_W_UNRESPONSIVE_CARD = unchecked((int)0x80100066),
            SCARD_W_UNPOWERED_CARD = unchecked((int)0x80100067),
            SCARD_W_RESET_CARD = unchecked((int)0x80100068),
            SCARD_W_REMOVED_CARD = unchecked((int)0x80100069),
        }

        /// <summary>
        /// An unlisted code is still handled: Enum.ToString then returns the decimal number, so 0
        /// gives "0".
        /// </summary>
        public static string GetError(int e)
        {
            return ((ERRORS)e).ToString();
        }

        /// <summary>
        /// Card handle from the last successful Connect; Disconnect acts only while it is nonzero.
        /// </summary>
        private uint m_hCard;
        /// <summary>
        /// Context handle used by every native call; each method that establishes a context
        /// overwrites it.
        /// </summary>
        private uint hContext0;

        /// <summary>
        /// Establishes a new context first, so it works after Readers has released the old one.
        /// Reader should be a name returned by Readers. A failed connect shows an error box and
        /// leaves m_hCard and m_nProtocol unchanged, while a context failure throws from
        /// InitializeContext.
        /// </summary>
        public void Connect(string Reader, SHM Mode, PROTOCOL PreferredProtocols)
        {
            InitializeContext();

            // Unmanaged 4-byte slots receive the card handle and the active protocol, and both are
            // freed below whatever the result.
            IntPtr pname = Marshal.AllocHGlobal(Marshal.SizeOf(m_hCard));
            IntPtr nname = Marshal.AllocHGlobal(Marshal.SizeOf(m_nProtocol));

            int rrv = ManagedSmartCardHelper.SCardConnect(hContext0, Reader, (uint)Mode, (uint)PreferredProtocols, pname, nname);
            
            GetError(rrv);

            if (rrv == 0)
            {
  
                m_hCard = (uint)(Marshal.ReadInt32(pname));
                m_nProtocol = (uint)(Marshal.ReadInt32(nname));
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Chyba při komunikaci s SCR, prosím zkontroluje je li zařízení připojeno a akci opakujte", "Informace", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            Marshal.FreeHGlobal(pname);
            Marshal.FreeHGlobal(nname);
        }

        public void Disconnect(DC Mode)
        {
            // Does nothing until a Connect call has succeeded.
            if (m_hCard != NULL)
            {
                int rv = ManagedSmartCardHelper.SCardDisconnect(m_hCard, (uint)Mode);

                if (rv != 0)
                {
                    System.Windows.Forms.MessageBox.Show("Chyba při komunikaci s SCR, prosím zkontroluje je li zařízení připojeno a akci opakujte", "Informace", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }

        // Events
        public event CardEventHandler CardInserted;
        public event CardEventHandler CardRemoved;

        /// <summary>
        /// Watches the one reader named by reader, which must be a string, and blocks the caller in
        /// a loop that waits up to 250 ms per pass for a state change. On the first pass the stored
        /// state is UNAWARE, so a card already present is reported as inserted, and removal is not
        /// reported on that pass. If the context cannot be established, the method returns at once
        /// without raising events.
        /// </summary>
        public void InitializeCardReader(object reader)
        {
            IntPtr hctx = IntPtr.Zero;
            bool init = true;
            hctx = Marshal.AllocHGlobal(Marshal.SizeOf(hContext0));

            // Retrieve the smart card context
            if (ManagedSmartCardHelper.SCardEstablishContext(SCARD_SCOPE_USER, IntPtr.Zero, IntPtr.Zero, hctx) == 0)
            {
                hContext0 = (uint)Marshal.ReadInt32(hctx);
                Marshal.FreeHGlobal(hctx);

                // Number of card readers
                UInt32 readers_count = 1;
                // Card reader state array
                ManagedSmartCardHelper.SCard_ReaderState[] pnp_state = new ManagedSmartCardHelper.SCard_ReaderState[readers_count];

                // Prepare reader state array
                pnp_state[0].m_dwCurrentState = (uint)CSTATE.UNAWARE;
                pnp_state[0].m_szReader = (string)reader;
                UInt32 state;
                uint current = pnp_state[0].m_dwCurrentState;

                do
                {
                    // Wait for reader state change
                    if (ManagedSmartCardHelper.SCardGetStatusChange(hContext0, 250, pnp_state, readers_count) == 0)
                    {
                        // m_dwCurrentState still holds the state saved on the previous pass, so
                        // current is the last known state used by the insertion test.
                        state = pnp_state[0].m_dwEventState;
                        current = pnp_state[0].m_dwCurrentState;

                        // Check if the card was removed
                        // Card was removed if the state has CHANGED, this is not
                        // the initialization pass and the reader is EMPTY
                        if ((state & (int)CSTATE.CHANGED) == (int)CSTATE.CHANGED && (!init) &&
                            ((state & (int)CSTATE.EMPTY) == (int)CSTATE.EMPTY))
                        {
                            // Example: an event state of 0x12 (EMPTY | CHANGED) after the first
                            // pass raises CardRemoved.
                            OnCardRemoved();
                        }

                        // Check if the card was inserted
                        // Card was inserted if the state is PRESENT, but the last state
                        // was not PRESENT
                        if (((state & (int)CSTATE.PRESENT) == (int)CSTATE.PRESENT) &&
                            ((state & ((int)CSTATE.PRESENT))
                            != (current & ((int)CSTATE.PRESENT))))
                        {
                            // Example: previous state 0x10 (EMPTY) and new state 0x22 (PRESENT |
                            // CHANGED) have different PRESENT bits, so CardInserted fires once.
                            // The next pass sees PRESENT in both and stays quiet.
                            OnCardInserted();  
                        }

                        // A matching ATR also signals an inserted card
                        if ((state & (int)CSTATE.ATRMATCH) == (int)CSTATE.ATRMATCH)
                        {
                            // This test ignores the previous state, so while ATRMATCH stays set,
                            // every successful pass raises CardInserted again.
                            OnCardInserted();
                        }

                        // Save the state
                        pnp_state[0].m_dwCurrentState = state;

                        // Data was initialized
                        init = false;
                    } 

                    // Do not hog
                    System.Threading.Thread.Sleep(5); 	// Remove if you want faster responsiveness
                    // The loop runs on the caller's thread, so DoEvents is what lets queued UI
                    // messages, including ones that clear detect_need, be processed.
                    System.Windows.Forms.Application.DoEvents();
                }
                while (detect_need);
            }
        }

        public SmartCardAPIRev2() {
        }

        /// <summary>
        /// Handlers run synchronously inside the polling loop.
        /// </summary>
        protected virtual void OnCardInserted()
        {
            if (CardInserted != null)
            {
                CardInserted(this, new CardEvents());
            }
        }

        protected virtual void OnCardRemoved()
        {
            if (CardRemoved != null)
            {
                CardRemoved(this, new CardEvents());
            }
        }

        /// <summary>
        /// Establishes a context, asks for the needed buffer length, fills the buffer with the
        /// reader multi-string and splits it into names. The context is released afterwards even
        /// when listing fails, so later calls that need hContext0 must establish a new one. A
        /// listing failure yields an empty list, while a context failure throws.
        /// </summary>
        public System.Collections.Generic.List<String> Readers
        {
            get
            {
                InitializeContext();

                String[] Readers = null;

                uint BufferLength = 0;
                IntPtr BufferPtr = IntPtr.Zero;
                IntPtr readers_Pointer = IntPtr.Zero;

                if (ManagedSmartCardHelper.SCardListReaders(hContext0, null, BufferPtr, out BufferLength) == 0)
                {
                    BufferPtr = Marshal.AllocHGlobal((int)BufferLength);

                    if (ManagedSmartCardHelper.SCardListReaders(hContext0, null, BufferPtr, out BufferLength) == 0)
                    {
                        // Input: 
                        // MultiString values are separated by '\0' (null) character and 
                        // terminated by two sequential '\0' (null) characters.
                        // so:
                        // "Reader1\0Reader2\0\0"
                        char[] buffer = new char[BufferLength];
                        int ReadersCount = 0;

                        for (int i = 0; i < BufferLength; i++)
                        {
                            // Each byte of the buffer becomes one char.
                            buffer[i] = (char)Marshal.ReadByte(BufferPtr, i);

                            if (buffer[i] == 0)
                            {
                                ReadersCount++; // this is the count of MultiString values
                            }
                        }

                        // The final double terminator adds one extra zero; for example
                        // "R1\0R2\0\0" has three zeros, which gives two readers.
                        ReadersCount--;

                        String readersstring = new String(buffer);

                        // output: Readers[0] = "Reader1", Readers[1] = "Reader2"
                        // the last terminating '\0' is skipped, so the loop
                        // runs to BufferLength - 1

                        if (ReadersCount != 0)
                        {
                            Readers = new String[ReadersCount];
                            char[] _charbuffer = new char[BufferLength];

                            int ii = 0;
                            int j = 0;
                            int k = 0;

                            // Stopping one short of the end skips the last terminator. Each zero
                            // closes the name gathered so far in _charbuffer, and ii counts that
                            // name's characters.
                            for (j = 0; j < BufferLength - 1; j++)
                            {
                                _charbuffer[ii] = buffer[j];

                                if (_charbuffer[ii] == 0)
                                {
                                    
                                    // For "R1\0R2\0\0" (length 7), names close at j = 2 and j = 5,
                                    // which gives "R1" and "R2".
                                    Readers[k] = new String(_charbuffer, 0, ii);
                                    k++;
                                    ii = 0;
                                    _charbuffer = new char[BufferLength];
                                }
                                else
                                {
                         
                                    ii++;
                                }
                            }
                        }

                        // FREE MEMORY
                        Marshal.FreeHGlobal(BufferPtr);
                    }
                }

                // RELEASE CONTEXT
                ManagedSmartCardHelper.SCardReleaseContext(hContext0);

                // returns the string[] as List string
                if (Readers != null)
                {
                    return new System.Collections.Generic.List<string>(Readers);
                }

                // otherwise returns a blank List string
                return new System.Collections.Generic.List<string>();
            }
        }

        /// <summary>
        /// Establishes a user-scope context into hContext0 and frees the temporary buffer on both
        /// paths. On failure it throws, so Connect and Readers stop there.
        /// </summary>
        public void InitializeContext()
        {
            IntPtr hctx = Marshal.AllocHGlobal(Marshal.SizeOf(hContext0));
            // Retrieve the smart card context
            if (ManagedSmartCardHelper.SCardEstablishContext(SCARD_SCOPE_USER, IntPtr.Zero, IntPtr.Zero, hctx) == 0)
            {
                hContext0 = (uint)Marshal.ReadInt32(hctx);
                Marshal.FreeHGlobal(hctx);
            }
            else
            {
                Marshal.FreeHGlobal(hctx);
                throw new Exception("Vzniknul problém při pokusu o komunikaci s SCR.");
            }
        }
    }
}
