/*
 * Provides two helpers: UccAction, which pairs an optional delegate with a label and two flags,
 * and UccBitmapCache, a process-wide cache. The cache writes image bytes from the UCI image type
 * to temp files, loads them as System.Drawing images and keys both maps by hash.
 * GetCachedBitmapFromUciImage fills the cache, while GetCachedBitmapFromHash only reads it, so a
 * hash lookup succeeds only after the first method has stored that hash. All map access runs under
 * one lock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using org.jivesoftware.smack;
using org.jivesoftware.smack.packet;
using org.jivesoftware.smackx.muc;
using java.io;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30 ;
using Image = System.Drawing.Image;

namespace UccAPI
{
    /// <summary>
    /// An instance built with the bool constructor holds no delegate and acts only as a marker.
    /// </summary>
    internal class UccAction
    {
        private System.Action m_action;
        private bool m_lastOrder;
        private bool m_isEssential;
        private string m_info;


        internal UccAction(System.Action action, string info, bool isEssential)
        {
            m_lastOrder = false;
            m_isEssential = isEssential;
            m_action = action;
            m_info = info;
        }

        /// <summary>
        /// UccAction(true) gives LastOrder true, IsEssential true, Info "lastOrder" and a Run that
        /// does nothing; UccAction(false) gives both flags false with the same Info.
        /// </summary>
        internal UccAction(bool lastOrder)
        {
            m_lastOrder = lastOrder;
            m_isEssential = lastOrder;
            m_action = null;
            m_info = "lastOrder";
        }

        /// <summary>
        /// Runs the delegate on the calling thread, and any exception it throws reaches the caller.
        /// </summary>
        internal void Run()
        {
            if (m_action == null)
                return;

            m_action();
        }

        internal bool LastOrder
        {
            get
            {
                return m_lastOrder;
            }
        }
        internal bool IsEssential
        {
            get
            {
                return m_isEssential;
            }
        }
        internal string Info
        {
            get
            {
                return m_info;
            }
        }
    }

    public static class UccBitmapCache
    {
        private static Dictionary<string, string> m_hashToFilenameMap = new Dictionary<string, string>();
        private static Dictionary<string, Image> m_hashToImageMap = new Dictionary<string, Image>();
        /// <summary>
        /// This one lock guards both maps and the file writes, so two threads asking for the same
        /// new hash never write its file at the same time.
        /// </summary>
        private static object m_bitmapCacheLock = new object();

        public static void Dispose()
        {
            lock (m_bitmapCacheLock)
            {
                // Images are disposed before their files are deleted, because an image loaded with
                // Image.FromFile keeps its file locked until it is disposed.
                foreach (Image img in m_hashToImageMap.Values)
                    img.Dispose();
                foreach (string filename in m_hashToFilenameMap.Values)
                    System.IO.File.Delete(filename);
            }
        }

        //noch nicht getestet
        //für asterisk 1.6
        public static Image GetCachedBitmapFromUciImage(de.cyteren.integration.uci.java.v30.types.Image uciImage)
        {
            Image bmp = null;

            try
            {
                string hash = uciImage.getHash();                

                if (!String.IsNullOrEmpty(hash))
                {
                    lock (m_bitmapCacheLock)
                    {
                        // A hit returns the stored Image without fetching data, so every caller
                        // shares one object; disposing it elsewhere affects all later lookups.
                        if (!m_hashToImageMap.TryGetValue(hash, out bmp))
                        {
                            byte[] bytes = uciImage.getData();

                            if (bytes != null)
                            {
                                string mimeType = uciImage.getMimeType();

                                if (!String.IsNullOrEmpty(mimeType))
                                {
                                    // The extension is the text after the last slash, so
                                    // "image/png" gives "png" and the file name "<hash>.png". A
                                    // type with no slash, or one ending in a slash, writes no
                                    // file.
                                    int pos = mimeType.LastIndexOf('/');

                                    if (pos != -1)
                                    {
                                        string extension = mimeType.Substring(pos + 1);
                                        string imageFileName = hash + "." + extension;
                                        if (!String.IsNullOrEmpty(extension) && IsPlainFileName(imageFileName))
                                        {
                                            string tempDir = System.IO.Path.GetTempPath();
                                            string filename = System.IO.Path.Combine(tempDir, imageFileName);
                                            System.IO.MemoryStream sourceStream = new System.IO.MemoryStream(bytes);
                                            System.IO.FileStream destinationStream = System.IO.File.Create(filename);
                                            sourceStream.CopyTo(destinationStream);
                                            destinationStream.Close();
                                            // The path is recorded before loading, so Dispose
                                            // deletes the file even when Image.FromFile then fails
                                            // on bad data.
                                            m_hashToFilenameMap[hash] = filename;
                                            bmp = System.Drawing.Image.FromFile(filename);
                                            m_hashToImageMap[hash] = bmp;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                //httpex und bt.in exception sind unchecked, brauche die typen nicht
                //brauche nur wenigstens keinen absturz wg httpexception oder fehlerhaften bild daten
            }

            // Null when the hash is empty, the data or MIME type is missing, the name is rejected,
            // or any step throws before the image loads.
            return bmp;
        }

        /// <summary>
        /// Rejects names that contain a character the platform forbids in file names, such as '/',
        /// and names made only of dots. "a/b.png" and "..." both fail; "abc.png" passes.
        /// </summary>
        private static bool IsPlainFileName(string fileName)
        {
            return fileName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) == -1
                && fileName.Trim('.').Length > 0;
        }

        //für Asterisk 1.8
        public static Image GetCachedBitmapFromHash(string hashVal)
        {
            // Only reads the cache. Returns null for an empty hash or for one that
            // GetCachedBitmapFromUciImage has not stored, and never loads data itself.
            Image bmp = null;

            if (!String.IsNullOrEmpty(hashVal))
            {
                lock (m_bitmapCacheLock)
                {
                    m_hashToImageMap.TryGetValue(hashVal, out bmp);
                }
            }

            return bmp;
        }
    }
}
