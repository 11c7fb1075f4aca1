/*
 * Downloads a URL into a named local file, checks for and reads text files, and reports download
 * progress and completion through two events.
 */
using System;
using System.Threading.Tasks;

namespace Actores.DependencyServices
{
    public interface ISaveAndLoad
    {
        Task SaveTextAsync(string filename, string url);
        Task<string> LoadTextAsync(string filename);
        bool FileExists(string filename);
        event EventHandler<ProgressEventArgs> ProgressChanged;
        event EventHandler<CompleteDowloadEventArgs> CompleteChanged;
    }

    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(double percentage) => Percentage = percentage;

        // 0 to 100, or -1 when the size is unknown.
        public double Percentage { get; }
    }

    /// <summary>
    /// Completed is false when the download fails, as for a 404 response.
    /// </summary>
    public class CompleteDowloadEventArgs : EventArgs
    {
        public CompleteDowloadEventArgs(bool completed) => Completed = completed;

        public bool Completed { get; }
    }
}
