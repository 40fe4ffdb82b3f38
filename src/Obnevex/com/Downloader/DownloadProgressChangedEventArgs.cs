/*
 * Carries one download progress report: percentage, total and received byte counts, and elapsed
 * time, all set once in the constructor and exposed read-only.
 */
using System;

namespace Obnevex.com.Downloader
{
    public class DownloadProgressChangedEventArgs : EventArgs
    {
        private int progress;
        private long totalBytes;
        private long receivedBytes;
        private TimeSpan takeTime;
        public TimeSpan TakeTime 
        { get { return this.takeTime; } }
        /// <summary>
        /// Values are stored as given; nothing checks that received does not exceed total or that
        /// the percentage matches the two counts.
        /// </summary>
        public DownloadProgressChangedEventArgs(int progress, long totalBytes, long receivedBytes, TimeSpan takeTime)
        {
            this.progress = progress;
            this.totalBytes = totalBytes;
            this.receivedBytes = receivedBytes;
            this.takeTime = takeTime;
        }
        public int ProgressPercentage
        {
            get
            {
                return this.progress;
            }
        }
        public long TotalBytesToReceive
        {
            get
            {
                return this.totalBytes;
            }
        }
        public long BytesReceived
        {
            get
            {
                return this.receivedBytes;
            }
        }
    }
}
