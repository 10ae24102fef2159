namespace QuanoRen
{
    /// <summary>
    /// Event sink helper class for the Exerciser Application.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(
        global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(
        global::System.Runtime.InteropServices.ClassInterfaceType.None)] 
    public sealed class ITallalorDigRFv4ExerciserEvents_SinkHelper : 
        ITallalorDigRFv4ExerciserEvents
    {
        /// <summary>
        /// LinkPropertyChanged delegate holder.
        /// </summary>
        public ITallalorDigRFv4ExerciserEvents_LinkPropertyChangedEventHandler 
            m_LinkPropertyChangedDelegate;

        /// <summary>
        /// PropertyChanged delegate holder.
        /// </summary>
        public ITallalorDigRFv4ExerciserEvents_PropertyChangedEventHandler 
            m_PropertyChangedDelegate;

        /// <summary>
        /// StatusChanged delegate holder.
        /// </summary>
        public ITallalorDigRFv4ExerciserEvents_StatusChangedEventHandler
            m_StatusChangedDelegate;

        /// <summary>
        /// TriggerPatternChanged delegate holder.
        /// </summary>
        public ITallalorDigRFv4ExerciserEvents_TriggerPatternChangedEventHandler 
            m_TriggerPatternChangedDelegate;

        /// <summary>
        /// TriggerActionChanged delegate holder.
        /// </summary>
        public ITallalorDigRFv4ExerciserEvents_TriggerActionChangedEventHandler 
            m_TriggerActionChangedDelegate;

        /// <summary>
        /// Connection cookie of the event sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Passes Link Changed events to client.
        /// </summary>
        /// <see cref="T:QuanoRen.ITallalorDigRFv4ExerciserEvents"/>
        /// <param name="portHandle">Port handle</param>
        /// <param name="linkType">Link Type</param>
        /// <param name="linkMap">Link number</param>
        /// <param name="prop">Property that changed</param>
        /// <param name="val">Property value</param>
        public void LinkPropertyChanged(int portHandle, EDIGRFLinkType linkType, int linkMap, 
            EDIGRFLinkProp prop, int val)
        {
            // Without a handler the notification is discarded. The test must stay, because
            // invoking a null delegate throws NullReferenceException, and that exception would
            // propagate back into the caller that raised the event. The field is public, so a
            // handler cleared from another thread between the test and the call could make it
            // null. Copying it to a local first closes that gap.
            var handler = m_LinkPropertyChangedDelegate;
            if(handler != null)
                handler(portHandle, linkType, linkMap, prop, val);
        }

        /// <summary>
        /// Passes Port property change events to client.
        /// </summary>
        /// <see cref="T:QuanoRen.ITallalorDigRFv4ExerciserEvents"/>
        /// <param name="portHandle">Port handle</param>
        /// <param name="prop">Port property</param>
        /// <param name="val">Property value</param>
        public void PropertyChanged(int portHandle, EDIGRFProp prop, int val)
        {
            // Same rule as the other event methods: forward only when a handler is assigned,
            // otherwise drop the event silently. The integer value is forwarded as received;
            // nothing here checks it against the property kind.
            var handler = m_PropertyChangedDelegate;
            if (handler != null)
                handler(portHandle, prop, val);
        }

        /// <summary>
        /// Passes Status change events to client.
        /// </summary>
        /// <see cref="T:QuanoRen.ITallalorDigRFv4ExerciserEvents"/>
        /// <param name="portHandle">Port handle</param>
        /// <param name="linkMap">Data source</param>
        /// <param name="stat">Status category</param>
        /// <param name="numDw">Value</param>
        /// <param name="psaVal">Error string</param>
        public void StatusChanged(int portHandle, int linkMap, EDIGRFStat stat, int numDw, 
            ref System.Array psaVal)
        {
            // The error array is passed by reference so that a handler which replaces or modifies
            // it has that change seen by the caller that raised the event. When no handler is set,
            // the array is left untouched.
            var handler = m_StatusChangedDelegate;
            if (handler != null)
                handler(portHandle, linkMap, stat, numDw, ref psaVal);
        }

        /// <summary>
        /// Passes Trigger Pattern Change events to client.
        /// </summary>
        /// <see cref="T:QuanoRen.ITallalorDigRFv4ExerciserEvents"/>
        /// <param name="portHandle">Port handle</param>
        /// <param name="captureDirection">Analyzer direction</param>
        /// <param name="pattIndex">Trigger Pattern</param>
        /// <param name="pattern">Item changed</param>
        /// <param name="mask">Value</param>
        public void TriggerPatternChanged(int portHandle, EDIGRFAnalyzerDirection captureDirection, 
            EDIGRFTrigPatternIndex pattIndex, int pattern, int mask)
        {
            // The pattern index and item arguments are forwarded unchanged, so range checking of
            // the item and value is left to the handler.
            var handler = m_TriggerPatternChangedDelegate;
            if (handler != null)
                handler(portHandle, captureDirection, pattIndex, pattern, mask);
        }

        /// <summary>
        /// Passes Trigger Action change events to client.
        /// </summary>
        /// <see cref="T:QuanoRen.ITallalorDigRFv4ExerciserEvents"/>
        /// <param name="portHandle">Port handle</param>
        /// <param name="captureDirection">Analyzer direction</param>
        /// <param name="trigInput">Trigger input</param>
        /// <param name="action">Trigger action</param>
        public void TriggerActionChanged(int portHandle, EDIGRFAnalyzerDirection captureDirection, 
            EDIGRFTriggerInput trigInput, int action)
        {
            // A missing handler means the trigger action change is ignored; the handler is read
            // once, as in the other event methods.
            var handler = m_TriggerActionChangedDelegate;
            if (handler != null)
                handler(portHandle, captureDirection, trigInput, action);
        }

        /// <summary>
        /// Constructor function for ITallalorDigRFv4ExerciserEvents_SinkHelper.
        /// Clears the cookie and all delegate holders.
        /// </summary>
        /// <seealso cref="T:QuanoRen.ITallalorDigRFv4ExerciserEvents_SinkHelper"/>
        internal ITallalorDigRFv4ExerciserEvents_SinkHelper()
        {
            // Zero means the sink holds no connection yet; the cookie is only meaningful once a
            // connection has stored a nonzero value here.
            m_dwCookie = 0;
            // All five holders start empty so that every event method below is a no-op until the
            // client assigns a handler; an event that arrives before then is dropped, not an
            // error.
            m_LinkPropertyChangedDelegate = null;
            m_PropertyChangedDelegate = null;
            m_StatusChangedDelegate = null;
            m_TriggerPatternChangedDelegate = null;
            m_TriggerActionChangedDelegate = null;
        }
    }
}
