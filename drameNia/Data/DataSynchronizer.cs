using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace drameNia.Data
{
    /// <summary>
    /// Advanced synchronous-to-asynchronous class.
    /// 
    /// This class provides generic wrapper to forcefully synchronize data communication to a target device which is unable to process 
    /// requests and responses simultaneously.
    /// 
    /// Concept: All transmissions will be sent promptly until the sent requests count reaches fSentRequestsThreshold. After reaching the 
    /// threshold all new transmission requests will be queued. Each received response sends one queued packet and decrements the sent
    /// requests count.
    /// 
    /// While the count is above the threshold, a watchdog timer is running. On its timeout the queue is flushed and the count reset.
    /// Packets accepted by PriorityPacketFilter are always sent promptly.
    /// </summary>
    public class SynchronizedSender<Tsend, Treceive>
    {
        #region Public fields

        /// <summary>
        /// Request packet validator used to bypass FIFO component on transmission request. Validator function returning true allows bypassing request and sends packet
        /// directly. In case of false result or unassigned validator, the packet will be queued once the threshold has been reached.
        /// </summary>
        public Func<Tsend, bool> PriorityPacketFilter;

        #endregion //Public fields

        #region Events

        /// <summary>
        /// Generic Tx indication event - invokes packet transferring function.
        /// </summary>
        public event PacketTransferHandler<Tsend> OnPacketSend;

        /// <summary>
        /// Generic Rx indication event - signalled upon successful response to a transfer request.
        /// </summary>
        public event PacketTransferHandler<Treceive> OnPacketReceive;

        #endregion //Events

        #region Private fields

        /// <summary>
        /// Number of free send requests available. When exceeded, requests will be queued.
        /// </summary>
        private readonly uint fSentRequestsThreshold = 10;
        /// <summary>
        /// Track sent packets for received response count to decrement compatibly to sent packets.
        /// </summary>
        private uint fRequestsCounter;
        /// <summary>
        /// Buffer flush timeout in miliseconds.
        /// </summary>
        private readonly Int64 fBufferFlushTimeout = 4000;
        /// <summary>
        /// Transmission queue for overflow storage.
        /// </summary>
        private Queue<Tsend> fDataFifo = new Queue<Tsend>();
        /// <summary>
        /// Buffer access lock object. Prevents brief overlap on accessing requests counter.
        /// </summary>
        private object fBufferLock = new object();
        #endregion // Private fields
        #region Private Properties

        /// <summary>
        /// Sent requests counter -  used on property set to manage watchdog timeout.
        /// </summary>
        private uint pRequestsCounter
        {
            get
            {
                return fRequestsCounter;
            }
            // Every assignment, including ++ and --, goes through SetpRequestsCounter so the
            // watchdog follows each change.
            set
            {
                SetpRequestsCounter(value);
            }
        }
        #endregion // Private Properties

        /// <summary>
        /// Watchdog timer. On expiry the queue is flushed and the sent requests counter reset.
        /// </summary>
        private System.Threading.Timer WatchdogTimer;

        /// <summary>
        /// Constructor using default presets (10 requests, 4000ms timeout)
        /// </summary>
        public SynchronizedSender()
        {
            // The timer starts disarmed, with infinite due time and period. Only
            // SetpRequestsCounter arms it.
            this.WatchdogTimer = new Timer(new TimerCallback(OnTimerEvent), null, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Parameterized constructor.
        /// </summary>
        /// <param name="bufferedRequestsThreshold">Sent requests threshold to start buffering.</param>
        /// <param name="bufferFlushTimeout">Buffer flush timeout in miliseconds.</param>
        public SynchronizedSender(uint bufferedRequestsThreshold, Int64 bufferFlushTimeout)
        {
            // A threshold of 0 is raised to 1 so at least one request goes out before queuing
            // starts.
            fSentRequestsThreshold = bufferedRequestsThreshold > 0 ? bufferedRequestsThreshold : 1;
            // Not validated. A negative value other than Timeout.Infinite makes the Change calls
            // in SetpRequestsCounter throw ArgumentOutOfRangeException.
            fBufferFlushTimeout = bufferFlushTimeout;
            // The state passed here is the field before assignment, which is null. OnTimerEvent
            // does not read it.
            this.WatchdogTimer = new Timer(new TimerCallback(OnTimerEvent), this.WatchdogTimer, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Set request counter for queuing and on-time queue flushing.
        /// </summary>
        /// <param name="value">New sent requests count.</param>
        private void SetpRequestsCounter(uint value)
        {
            // With threshold T: dropping from above T to T or below stops the watchdog. Rising
            // across T arms it. A decrease that stays above T re-arms it, so the timeout counts
            // from the last response. An increase above T leaves it running, so new sends never
            // postpone a flush. For example, with T=10: 10→11 arms 4000 ms, 11→12 changes nothing,
            // 12→11 restarts 4000 ms, and 11→10 stops it.
            if (value <= fSentRequestsThreshold && fRequestsCounter > fSentRequestsThreshold )//descending across treshold
            {
                WatchdogTimer.Change(Timeout.Infinite, Timeout.Infinite);//disable watchdog and buffer - in this order to avoid false trigger on watchdog
            }
            else if (value > fSentRequestsThreshold && fRequestsCounter <= fSentRequestsThreshold)//ascending across treshold
            {
                WatchdogTimer.Change(fBufferFlushTimeout, Timeout.Infinite);//enable watchdog and buffer - in this order to protect incoming queue packets
            }
            else if (value <= fRequestsCounter && value > fSentRequestsThreshold)//decreased but not across threshold
            {
                WatchdogTimer.Change(fBufferFlushTimeout, Timeout.Infinite);//enable watchdog and buffer - in this order to protect incoming queue packets
            }
            // Assigned last because the comparisons above need the previous value.
            fRequestsCounter = value;
        }
        /// <summary>
        /// Public interface - send requests.
        /// </summary>
        /// <param name="packet">Packet to be sent.</param>
        public void Send(Tsend packet)
        {
            // The lock makes the check, the send or enqueue, and the increment one step relative
            // to Receive and the watchdog flush.
            lock (fBufferLock)
            {
                // A priority packet still increments the counter below, so it counts against the
                // threshold like any other. The filter is only consulted once the threshold is
                // reached.
                if ( pRequestsCounter < fSentRequestsThreshold || (PriorityPacketFilter != null && PriorityPacketFilter(packet)) ) //send promptly
                {
                    // OnPacketSend runs while fBufferLock is held, so other threads' Send and
                    // Receive calls wait for the handler.
                    SendDirect(packet);
                }
                else    //queued for later send
                {
                    SendDeferred(packet);
                }
                // The counter covers queued packets as well as sent ones. For example, with T=10,
                // 12 sends and no response give 10 sent, 2 queued and a counter of 12.
                pRequestsCounter++;
            }
        }
        /// <summary>
        /// Direct promptly send in response process or low request counter condition.
        /// </summary>
        /// <param name="packet">Packet to be sent.</param>
        private void SendDirect(Tsend packet)
        {
            if (OnPacketSend != null)
                OnPacketSend(packet);
        }
        /// <summary>
        /// Enqueue packet.
        /// </summary>
        /// <param name="packet">Packet to be deferred.</param>
        private void SendDeferred(Tsend packet)
        {
            // The queue has no bound. It shrinks only by responses or by the watchdog flush.
            fDataFifo.Enqueue(packet);
        }

        /// <summary>
        /// Receive response from the device.
        /// </summary>
        /// <param name="packet">Packet received.</param>
        public void Receive(Treceive packet)
        {
            // Each response releases at most one queued packet and lowers the counter by one.
            lock (fBufferLock)
            {
                // If there were any packets stored in the queue, send one.
                if (fDataFifo.Any())
                    SendDirect(fDataFifo.Dequeue());

                // The guard keeps the uint from wrapping to 4294967295 when a response arrives
                // with the counter at 0, for example after a watchdog reset.
                if (pRequestsCounter > 0) pRequestsCounter--;
            }

            // Raised after the lock is released, so a slow receive handler does not hold up Send
            // or the timer.
            if (this.OnPacketReceive != null)
                OnPacketReceive(packet);
        }

        /// <summary>
        /// Watchdog timeout event handler. Flushes out buffered data and resets the requests counter.
        /// </summary>
        /// <param name="state">Not used.</param>
        private void OnTimerEvent(object state)
        {
            //Watchdog timeout triggered. Clear the buffer.
            lock (fBufferLock)
            {
                // Queued packets are dropped without being sent. Resetting through the property to
                // 0 also disarms the watchdog if the counter was above the threshold.
                fDataFifo.Clear();
                pRequestsCounter = 0;
            }
        }

    }

    /// <summary>
    /// Advanced synchronous-to-asynchronous class.
    ///
    /// This class provides generic wrapper to forcefully synchronize data communication to a target device which is unable to process
    /// requests and responses simultaneously.
    ///
    /// Concept: When a packet is sent, a 'deferred' flag is set. While it is set all requests to send a packet are queued. On response,
    /// one queued packet is sent and the flag remains set only while the queue is not empty.
    ///
    /// To avoid a jam when a response is lost, a timer sends up to fAsyncSendCount queued messages per fAsyncSendPeriod while the flag is set.
    /// </summary>
    public class DataTransmissionSynchronizer<Tsend, Treceive>
    {
        #region Public fields
        /// <summary>
        /// Request packet validator used to bypass FIFO component on transmission request. Validator function returning true allows bypassing request and sends packet
        /// directly. In case of false result or unassigned validator, the packet will be queued while sending is deferred.
        /// </summary>
        public Func<Tsend, bool> PriorityPacketFilter;
        /// <summary>
        /// Indicate or query whether or not is a discreet request pending for response.
        /// </summary>
        private bool pDeferredSend
        {
            get { return fDeferredSend; }
            // Every assignment restarts or stops the timer, even when the value does not change.
            set { SetpDeferredSend(value); }
        }

        #endregion //Public fields

        #region Events

        /// <summary>
        /// Generic Tx indication event - invokes packet transferring function.
        /// </summary>
        public event PacketTransferHandler<Tsend> OnPacketSend;

        /// <summary>
        /// Generic Rx indication event - signalled upon successful response to a transfer request.
        /// </summary>
        public event PacketTransferHandler<Treceive> OnPacketReceive;

        #endregion //Events

        #region Private fields

        /// <summary>
        /// Flag indicating that new send requests are queued.
        /// </summary>
        private bool fDeferredSend;

        /// <summary>
        /// Number of queued messages sent per asynchronous send period.
        /// </summary>
        private readonly uint fAsyncSendCount = 10;

        /// <summary>
        /// Asynchronous send period in miliseconds.
        /// </summary>
        private readonly Int64 fAsyncSendPeriod = 200;

        /// <summary>
        /// Transmission queue for overflow storage.
        /// </summary>
        private Queue<Tsend> fDataFifo = new Queue<Tsend>();

        /// <summary>
        /// Buffer access lock object. Prevents brief overlap on accessing packet queue.
        /// </summary>
        private object fBufferLock = new object();
        #endregion // Private fields

        private Timer AsynchronousSendTimer;

        /// <summary>
        /// Constructor using default presets (10 messages, 200ms period)
        /// </summary>
        public DataTransmissionSynchronizer()
        {
            // The timer starts disarmed. Only SetpDeferredSend arms it.
            this.AsynchronousSendTimer = new Timer(new TimerCallback(OnAsyncTimerEvent), null, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Parameterized constructor.
        /// </summary>
        /// <param name="asyncSendCount">Number of queued messages sent per period.</param>
        /// <param name="asyncSendPeriod">Asynchronous send period in miliseconds.</param>
        public DataTransmissionSynchronizer(uint asyncSendCount, Int64 asyncSendPeriod)
        {
            // A count of 0 is raised to 1 so each timer tick sends at least one queued packet.
            fAsyncSendCount = asyncSendCount > 0 ? asyncSendCount : 1;
            fAsyncSendPeriod = asyncSendPeriod;
            // The state passed here is the field before assignment, which is null.
            // OnAsyncTimerEvent does not read it.
            this.AsynchronousSendTimer = new Timer(new TimerCallback(OnAsyncTimerEvent), this.AsynchronousSendTimer, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Set pending flag to indicate communication handshake is in process or enabled to send a packet.
        /// </summary>
        /// <param name="value">True = defer sending.</param>
        private void SetpDeferredSend(bool value)
        {
            fDeferredSend = value;
            if (fDeferredSend)//communication restriction set
            {
                // One-shot timer. Each true assignment restarts the countdown, so a direct send or
                // a response that leaves packets queued pushes the next tick back by a full
                // period.
                AsynchronousSendTimer.Change(fAsyncSendPeriod, Timeout.Infinite);
            }
            else//enabled to send packet instantly
            {
                AsynchronousSendTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }
        /// <summary>
        /// Public interface - send requests. If no request packets are pending, sends packet instantly and indicates a jam. If there are any
        /// pending packets, the packet is queued and send at a set framerate.
        /// </summary>
        /// <param name="packet">Packet to be sent.</param>
        public void Send(Tsend packet)
        {
            lock (fBufferLock)
            {
                // Only the first packet after idle, or a priority packet, is sent directly. Both
                // set the flag, so the next ordinary packet is queued until a response or a timer
                // tick.
                if (!pDeferredSend || (PriorityPacketFilter != null && PriorityPacketFilter(packet))) //send promptly
                {
                    SendDirect(packet);
                    pDeferredSend = true;
                }
                else    //queued for later send
                {
                    SendDeferred(packet);
                }
            }
        }

        /// <summary>
        /// Direct promptly send in response process or low request counter condition.
        /// </summary>
        /// <param name="packet">Packet to be sent.</param>
        private void SendDirect(Tsend packet)
        {
            if (OnPacketSend != null)
                OnPacketSend(packet);
        }
        /// <summary>
        /// Enqueue packet.
        /// </summary>
        /// <param name="packet">Packet to be defered.</param>
        private void SendDeferred(Tsend packet)
        {
            fDataFifo.Enqueue(packet);
        }

        /// <summary>
        /// Receive response from the device.
        /// </summary>
        /// <param name="packet">Packet received.</param>
        public void Receive(Treceive packet)
        {
            lock (fBufferLock)
            {
                // If there were any packets stored in the queue, send one.
                if (fDataFifo.Any())
                    SendDirect(fDataFifo.Dequeue());

                // The flag stays set only while packets remain queued. Once the queue is empty,
                // the next Send goes out directly.
                pDeferredSend = fDataFifo.Any();
            }

            if (this.OnPacketReceive != null)
                OnPacketReceive(packet);
        }

        /// <summary>
        /// Asynchronous send timer event handler. Sends queued packets at the set framerate.
        /// </summary>
        /// <param name="state">Not used yet. A potential non-object paremeter for threading.Timer timed event function signature.</param>
        private void OnAsyncTimerEvent(object state)
        {
            int ii;
            lock (fBufferLock)
            {
                //Send fAsyncSendCount messages per cycle
                for (ii = 0; fDataFifo.Any() && ii < fAsyncSendCount; ii++)
                {
                    SendDirect(fDataFifo.Dequeue());
                }
                // Setting the flag again re-arms the one-shot timer, which gives a periodic drain
                // while packets remain. An empty queue stops the timer.
                pDeferredSend = fDataFifo.Any();
            }
        }
    }
}
