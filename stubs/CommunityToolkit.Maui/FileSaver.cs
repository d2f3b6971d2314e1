// Stand-in for CommunityToolkit.Maui: FileSaver, as the app calls it.
namespace CommunityToolkit.Maui.Storage;

/// <summary>
/// Saves a stream to a file. Off-platform there is no save dialog, so the file takes the suggested
/// name in the working folder.
/// </summary>
public class FileSaver
{
    public static FileSaver Default { get; } = new FileSaver();

    /// <summary>
    /// Writes the stream from its current position; a failed write gives an unsuccessful result.
    /// </summary>
    public async Task<FileSaverResult> SaveAsync(string fileName, Stream stream, CancellationToken cancellationToken)
    {
        string path = Path.GetFullPath(fileName);
        try
        {
            using var file = File.Create(path);
            await stream.CopyToAsync(file, cancellationToken);
            return new FileSaverResult(path, null);
        }
        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
        {
            return new FileSaverResult(null, ex);
        }
    }
}

/// <summary>The saved file's path, or why it could not be saved.</summary>
public record FileSaverResult(string FilePath, Exception Exception)
{
    public bool IsSuccessful => Exception == null;
}
