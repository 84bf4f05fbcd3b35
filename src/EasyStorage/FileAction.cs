using System.IO;

namespace EasyStorage
{
    /// <summary>A method that handles saving or loading a file through the given stream.</summary>
    /// <param name="stream">The stream of the file being saved or loaded.</param>
    public delegate void FileAction(Stream stream);
}
