/*
 * Maps a bare file name to its full path in the personal folder.
 */
namespace Actores.DependencyServices
{
    public interface IFileHelper
    {
        string GetLocalFilePath(string filename);
    }
}
