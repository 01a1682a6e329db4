/*
 * Generic base for a settings collection of T, held in a dictionary keyed by each item's ID and
 * saved as an XML list in a config file. The constructor picks the file path (the argument, or the
 * subclass's _configFileName when it is null or empty), runs the subclass's convertOldConfig hook,
 * and then loads the file if it exists. LoadFromXml replaces the contents, starts a
 * FileSystemWatcher after the first load so later edits reload automatically, and raises
 * DBConfigChanged. WriteToXml turns the watcher off while it writes. Subclasses define lookup keys
 * through getDictionaryKey while Add keys by T.ID, so get, remove and exists only find items whose
 * ID equals the derived key.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Security.AccessControl;


using CYVETO.DBCore;
using CYVETO.Often;
using CYVETO.Sys;
using CYVETO.Prizpusobeni;
using CYVETO.Sys.Obj;
using CYVETO.Eden;
using CYVETO.DBCore.DAO;
using CYVETO.CYVETOFramework.CYVETODataProviders.Utils;
using CYVETO.Sys.Obj.Utils;
using CYVETO.CYVETOFramework.CYVETODataProviders.Utils;
using SSWV1ToV2;

namespace CYVETO.CYVETOFramework.CYVETODataProviders.Utils
{
    public abstract class CYVETODataProvidersActionParamsCollectionBase<T> where T : CYVETODataProviderActionParamsBase
    {
        /// <summary>
        /// Null until something is added or loaded; an empty or missing file leaves it null rather
        /// than empty.
        /// </summary>
        protected Dictionary<string, T> dicCYVETODataProviderActionParams;

        public CYVETODataProvidersActionParamsCollectionBase(string configFileName = null)
        {
            if (configFileName == null || configFileName == "") this.configFileName = _configFileName; else this.configFileName = configFileName;
            // Runs before loading so that a file written by the conversion is loaded straight
            // away; subclass field initializers have already run because C# runs them before the
            // base constructor body.
            convertOldConfig();
            if (System.IO.File.Exists(this.configFileName)) LoadFromXml();
        }

        /// <summary>
        /// Sets the dictionary to null instead of emptying it, so All then returns null and
        /// GetDefault throws.
        /// </summary>
        public void Clear()
        {
            dicCYVETODataProviderActionParams = null;
        }

        /// <summary>
        /// When the dictionary is null it is created and the duplicate check is skipped; otherwise
        /// an existing ID throws with the item's Description and nothing is added.
        /// </summary>
        public void Add(T parameters)
        {
            if (dicCYVETODataProviderActionParams == null)
            {
                dicCYVETODataProviderActionParams = new Dictionary<string, T>();
            }
            else if (dicCYVETODataProviderActionParams.ContainsKey(parameters.ID))
            {
                throw new Exception("Settings for " + parameters.Description + " already exists in collection.");
            }
#pragma warning disable 420
            lock (dicCYVETODataProviderActionParams) dicCYVETODataProviderActionParams.Add(parameters.ID, parameters);
#pragma warning restore 420
        }

        /// <summary>
        /// Returns a copied array, or null when nothing is loaded; after the last item is removed
        /// it returns an empty array.
        /// </summary>
        public T[] All
        {
            get
            {
                if (dicCYVETODataProviderActionParams != null)
                {
                    T[] retVal = new T[dicCYVETODataProviderActionParams.Values.Count];
                    dicCYVETODataProviderActionParams.Values.CopyTo(retVal, 0);
                    return retVal;

                }
                else return null;
            }
        }


        /// <summary>
        /// Throws through checkExists when no entry matches the derived key.
        /// </summary>
        protected T get(string alias = null, string dbServerName = null, string dbName = null)
        {
            string dkey = getDictionaryKey(alias, dbServerName, dbName);
            checkExists(dkey, true);
            return dicCYVETODataProviderActionParams[dkey];
        }
        protected abstract string getDictionaryKey(string alias, string dbServerName, string dbName);

        /// <summary>
        /// Returns the first item in dictionary enumeration order and throws on a null or empty
        /// collection.
        /// </summary>
        public T GetDefault()
        {
            if (dicCYVETODataProviderActionParams == null || dicCYVETODataProviderActionParams.Count == 0) throw new Exception("collection is empty");

            T retVal = null;
            foreach (KeyValuePair<string, T> item in dicCYVETODataProviderActionParams)
            {
                retVal = item.Value;
                break;
            }

            return retVal;
        }


        /// <summary>
        /// Throws when the key is absent instead of ignoring it.
        /// </summary>
        protected void remove(string alias = null, string dbServerName = null, string dbName = null)
        {
            string dkey = getDictionaryKey(alias, dbServerName, dbName);
            checkExists(dkey, true);
#pragma warning disable 420
            lock (dicCYVETODataProviderActionParams) dicCYVETODataProviderActionParams.Remove(dkey);
#pragma warning restore 420
        }
        protected bool exists(string alias = null, string dbServerName = null, string dbName = null)
        {
            return checkExists(getDictionaryKey(alias, dbServerName, dbName), false);
        }
        /// <summary>
        /// With throwExceptionIfNotExists false this only answers yes or no, including false for a
        /// null dictionary.
        /// </summary>
        private bool checkExists(string dkey, bool throwExceptionIfNotExists)
        {
            bool retVal = dicCYVETODataProviderActionParams != null && dicCYVETODataProviderActionParams.ContainsKey(dkey);
            if (throwExceptionIfNotExists && !retVal) throw new Exception("Settings does not exists (" + dkey + ").");

            return retVal;
        }

        /// <summary>
        /// Builds a new dictionary so newConfig takes oldConfig's position in enumeration order
        /// under newConfig.ID. If that ID clashes with another entry, Add throws before the swap
        /// and the current dictionary stays unchanged.
        /// </summary>
        public void UpdateConfig(T newConfig, T oldConfig)
        {
            if (oldConfig == null) throw new Exception("oldConfig cannot be null");
            if (dicCYVETODataProviderActionParams == null || !dicCYVETODataProviderActionParams.ContainsKey(oldConfig.ID)) throw new Exception("oldConfig was not found");

            Dictionary<string, T> dicCYVETODataProviderActionParamsTmp = new Dictionary<string, T>();

            foreach (KeyValuePair<string, T> item in dicCYVETODataProviderActionParams)
            {
                if (item.Key == oldConfig.ID) dicCYVETODataProviderActionParamsTmp.Add(newConfig.ID, newConfig); else dicCYVETODataProviderActionParamsTmp.Add(item.Key, item.Value);
            }
            dicCYVETODataProviderActionParams = dicCYVETODataProviderActionParamsTmp;
        }

        public bool MoveUp(T parameters)
        {
            return moveUpDown(parameters, true);
        }

        public bool MoveDown(T parameters)
        {
            return moveUpDown(parameters, false);
        }

        /// <summary>
        /// Example: for items A, B, C, MoveUp(B) finds index 1, removes B to give A, C, and inserts
        /// it at index 0 to give B, A, C. MoveUp(A) at index 0 returns false and changes nothing.
        /// </summary>
        private bool moveUpDown(T parameters, bool up)
        {
            bool retVal = false;
            if (dicCYVETODataProviderActionParams != null && dicCYVETODataProviderActionParams.Count > 0)
            {
                List<T> list = new List<T>(dicCYVETODataProviderActionParams.Values);

                int index = list.IndexOf(parameters);
                if ((up && index > 0) || (!up && index < list.Count - 1))
                {
                    list.Remove(parameters);
                    list.Insert(index + (up ? -1 : 1), parameters);

                    // Clearing and re-adding through Add rebuilds the dictionary in the new list
                    // order, which is the order All, GetDefault and WriteToXml then see.
                    dicCYVETODataProviderActionParams.Clear();
                    foreach (T item in list)
                    {
                        this.Add(item);
                    }
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Does nothing by default; the subclasses override it to convert their older config files.
        /// </summary>
        protected virtual void convertOldConfig()
        {
            // nic
        }
        /// <summary>
        /// Locking on this serializes loads with WriteToXml and with watcher-triggered reloads.
        /// FileShare.ReadWrite lets the file be read while another handle has it open for writing.
        /// </summary>
        public virtual void LoadFromXml()
        {
#pragma warning disable 420
            lock (this)
            {
                using (FileStream fileReader = new FileStream(this.configFileName, FileMode.Open, FileSystemRights.Read, FileShare.ReadWrite, 8, FileOptions.None))
                {
                    // Construct an instance of the XmlSerializer with the type
                    // of object that is being deserialized.
                    XmlSerializer mySerializer = new XmlSerializer(typeof(List<T>));
                    // To read the file, call the Deserialize method.
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    // With DTDs prohibited and no resolver, the XML cannot pull in a DTD or
                    // external entities while it is deserialized.
                    readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                    readerSettings.XmlResolver = null;
                    List<T> tmp;
                    using (XmlReader xmlReader = XmlReader.Create(fileReader, readerSettings)) tmp = (List<T>)mySerializer.Deserialize(xmlReader);
                    // Every item goes through Add, so a file that repeats an ID throws partway
                    // through the load.
                    if (tmp != null && tmp.Count > 0)
                    {
                        if (dicCYVETODataProviderActionParams != null) dicCYVETODataProviderActionParams.Clear();
                        foreach (var item in tmp)
                        {
                            if (dicCYVETODataProviderActionParams != null && dicCYVETODataProviderActionParams.ContainsKey(item.ID)) throw new Exception("Settings for " + item.Description + " are defined multiple times in config file.");
                            this.Add(item);
                        }
                    }
                    else dicCYVETODataProviderActionParams = null;

                    // The watcher is created only once, and only when the path has a directory
                    // part.
                    if (configFileNameWatcher == null)
                    {
                        string path = Path.GetDirectoryName(this.configFileName);
                        if (!String.IsNullOrEmpty(path))
                        {
                            configFileNameWatcher = new FileSystemWatcher(path, Path.GetFileName(this.configFileName));
                            configFileNameWatcher.Changed += new FileSystemEventHandler(configFileName_Changed);
                            configFileNameWatcher.EnableRaisingEvents = true;
                            configFileNameWatcher.IncludeSubdirectories = false;
                        }
                    }
                    // Raised after every completed load, including reloads started by the watcher.
                    CYVETO.Prizpusobeni.CYVETOAplication.Instance.RaiseDBConfigChanged();

                }
            }
#pragma warning restore 420
        }
        private FileSystemWatcher configFileNameWatcher;
        /// <summary>
        /// Runs on a watcher callback thread, not on the thread that created the collection.
        /// </summary>
        private void configFileName_Changed(object sender, FileSystemEventArgs e)
        {
            try
            {
                LoadFromXml();
            }
            catch (Exception)
            {
                // A file that is still being written may not load; a later Changed event reloads it.
            }
        }
        /// <summary>
        /// Writes every value in dictionary order; a null dictionary is saved as an empty list,
        /// which loads back as a null dictionary.
        /// </summary>
        public void WriteToXml()
        {
            string path = Path.GetDirectoryName(this.configFileName);
            if (!String.IsNullOrEmpty(path) && !Directory.Exists(path)) Directory.CreateDirectory(path);

#pragma warning disable 420
                lock (this)
                {
                    List<T> list = new List<T>();
                    if (dicCYVETODataProviderActionParams != null && dicCYVETODataProviderActionParams.Count > 0)
                    {
                        list.AddRange(dicCYVETODataProviderActionParams.Values);
                    }

                    // FileMode.Create overwrites any existing file.
                    using (FileStream fileWriter = new System.IO.FileStream(this.configFileName, System.IO.FileMode.Create, FileAccess.Write))
                    {
                        try
                        {
                            // Turning the watcher off stops this write from reloading the file;
                            // finally turns it back on even when serialization fails.
                            if (configFileNameWatcher != null) configFileNameWatcher.EnableRaisingEvents = false;
                            // Construct an instance of the XmlSerializer with the type
                            // of object that is being serialized.
                            XmlSerializer mySerializer = new XmlSerializer(typeof(List<T>));
                            mySerializer.Serialize(fileWriter, list);
                        }
                        finally
                        {
                            fileWriter.Close();
                            if (configFileNameWatcher != null) configFileNameWatcher.EnableRaisingEvents = true;

                        }
                    }
                }
#pragma warning restore 420
        }
        /// <summary>
        /// Default path used when the constructor gets no file name.
        /// </summary>
        protected abstract string _configFileName
        {
            get;
        }

        /// <summary>
        /// Setting the path only changes the field; it does not reload the file or move an existing
        /// watcher.
        /// </summary>
        public string ConfigFileName 
        {
            get 
            {
                return configFileName;
            }
            set 
            {
                configFileName = value;
            }
        }

        private string configFileName;
    }
}
