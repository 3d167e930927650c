/*
 * Adds the persistence and public-facing parts of the codec wrapper. save, delete and reset carry
 * the relation list through the batch lifecycle and use flags to stop re-entry when linked objects
 * call back into this codec. Save and Delete run a batch update on this object alone, and Save
 * also reloads fields from the result. Public properties map the friendly names onto the
 * native-backed properties.
 */
using static SOLLAVEX.Configuration.PhoneSystem;
using System.Linq;
using System.Runtime.CompilerServices;

namespace SOLLAVEX.Configuration.Interop
{
    internal partial class Wcodec : Codec
    {
        //  generated methods
        internal override void save()                     
        {                                                 
            // The incoming flag is kept so the finally block puts back the caller's state, not
            // just false, when saves are nested.
            bool recursion_start = update_recursion_protect;
            try
            {                                             
                // If a linked object's save leads back here while this codec is already saving,
                // the flag is set and the call returns, which prevents endless recursion.
                if (!update_recursion_protect)            
                {                                         
                    update_recursion_protect = true;      
                    // SaveNoReset hands the cached links to the saver; the name says the cache is
                    // kept and not reset.
                    _list_codec2gateway_fkidcodec.SaveNoReset(_list_codec2gateway_fkidcodec__saver);
                }                                         
            }                                             
            finally                                       
            {                                             
                update_recursion_protect = recursion_start;
            }                                             
        }                                                 
        internal override void delete()                   
        {                                                 
            bool recursion_start = update_recursion_protect;
            try
            {                                             
                if (!update_recursion_protect)            
                {                                         
                    update_recursion_protect = true;      
                    // deletelist gets both the saver and the initor, so it can load the link list
                    // if it was never read and write the change back.
                    deletelist<Wcodec2gateway>(_list_codec2gateway_fkidcodec, _list_codec2gateway_fkidcodec__saver, _list_codec2gateway_fkidcodec__initor);
                }                                         
            }                                             
            finally                                       
            {                                             
                update_recursion_protect = recursion_start;
            }                                             
        }                                                 
        internal override void reset(bool disposeAll = false)
        {                                                 
            // Reset has its own flag, separate from save and delete, so a reset can start while a
            // save is running.
            bool recursion_start = reset_recursion_protect;
            try
            {                                             
                if (!reset_recursion_protect)             
                {                                         
                    reset_recursion_protect = true;       
                    _list_codec2gateway_fkidcodec.Reset(disposeAll);
                }                                         
            }                                             
            finally                                       
            {                                             
                reset_recursion_protect = recursion_start;
            }                                             
        }                                                 

        /// <summary>
        /// Disposing does nothing, so the native record is not destroyed through this wrapper.
        /// </summary>
        public override void Dispose() { /* ignore delete unmanaged object */ }

        // Public methods used for working with CF classes from C# code

        public bool Refresh()
        {
            return refresh();
        }

        /// <summary>
        /// Saves the object and reloads its properties from the save result.
        /// </summary>
        public void Save()
        {
            // This object is both the batch subject and its only member; the result is reloaded
            // into this object before using disposes it.
            using (var res = WBatchUpdater.SaveBatch(this, this))
                res.ReloadFromBatch(this);
        }

        public void Delete()
        {
            // The batch result is not needed; the empty block only makes sure it is disposed.
            using (WBatchUpdater.DeleteBatch(this, this))
            { }
        }

        public override string ToString()
        {
            // For example, Name "A", RFCName "B" and SamplingRate 8000 give the base text followed
            // by ": A - B/8000".
            return $"{base.ToString()}: {Name} - {RFCName}/{SamplingRate}";
        }

        #region Relations and Small Collections

        public Gateway[] Gateways
        {
            get
            {
                // Each read builds a new array, making one Gateway per link from its gateway
                // record; the first read also loads the link list.
                return list_codec2gateway_fkidcodec.Select(x => Wgateway.BuildEntity(x.fkidgateway)).ToArray();
            }
        }

        #endregion

        public int SamplingRate
        {
            get { return samplingrate; }
            set { samplingrate = value; }
        }

        public string RFCName
        {
            get { return codecrfcname; }
            set { codecrfcname = value; }
        }

        public string Name
        {
            get { return codecname; }
            set { codecname = value; }
        }

        public int Visibility
        {
            get { return visibility; }
            set { visibility = value; }
        }
    }
}
