namespace OutlookConnector.Persistence
{
    using System.IO;
    using System.Xml.Serialization;
    using NLog;
    using OutlookConnector.Infrastructure;

    /// <summary>
    /// Keeps one object as XML in FileName under the add-in's application data folder. Load gives
    /// a new object while the file is missing or can't be read.
    /// </summary>
    public abstract class AppDataStore<T> where T : new()
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        protected abstract string FileName { get; }

        public string FilePath
        {
            get { return Path.Combine(Constants.AppDataPath, FileName); }
        }

        public void Store(T value)
        {
            Directory.CreateDirectory(Constants.AppDataPath);
            var serializer = new XmlSerializer(typeof(T));
            using (var stream = File.Create(FilePath))
            {
                serializer.Serialize(stream, value);
            }
        }

        public T Load()
        {
            if (!File.Exists(FilePath))
            {
                return new T();
            }
            try
            {
                var serializer = new XmlSerializer(typeof(T));
                using (var stream = File.OpenRead(FilePath))
                {
                    return (T)serializer.Deserialize(stream);
                }
            }
            catch (System.Exception e)
            {
                logger.ErrorException("Cannot read " + FilePath, e);
                return new T();
            }
        }
    }
}
