// Stand-in for the remote tuning server that serves the game's balance model: it answers with the
// JSON text (an object of key to number) of the file that the environment variable TUNING_FILE
// names, and does not answer when that is not set.
using System;
using System.IO;

public static class TuningServer
{
    public static void DownloadModel(int modelVersion, Action<string> onDownloaded)
    {
        string file = Environment.GetEnvironmentVariable("TUNING_FILE");
        if (!string.IsNullOrEmpty(file))
            onDownloaded(File.ReadAllText(file));
    }
}
