namespace EasyStorage
{
    /// <summary><p>The ISaveDevice interface defines a simple way to save and 
    /// load data from a storage device (such as a hard drive). Due to platform-
    /// specific storage restrictions (namely Xbox 360's required use of 
    /// StorageDevice), all save operations require you to supply a method to
    /// to handle the actual save or load operation once an appropriate storage 
    /// location is chosen for you. This avoids the hassle and overhead of 
    /// determining appropriate storage locations on your own for each platform.
    /// Method footprints are also kept consistent with System.IO wherever
    /// possible.</p>
    /// </summary> 
    public interface ISaveDevice
    {
        /// <summary>Save a file to a particular game-defined container.</summary>
        /// <param name="fileName">The name of the save file.</param>
        /// <param name="saveAction">The method that will handle the file saving.</param>
        /// <returns>Whether or not saving succeeded.</returns>
        bool Save(string fileName, FileAction saveAction);

        /// <summary>Load a file from a particular game-defined container.</summary>
        /// <param name="fileName">The name of the file to load.</param>
        /// <param name="loadAction">The method that will handle the file loading.</param>
        /// <returns>Whether or not loading succeeded.</returns>
        bool Load(string fileName, FileAction loadAction);

        /// <summary>Delete a file.</summary>
        /// <param name="fileName">The name of the file to delete.</param>
        /// <returns>Whether or not the file was deleted.</returns>
        bool Delete(string fileName);

        /// <summary>Determine if a file exists.</summary>
        /// <param name="fileName">The name of the file to check.</param>
        /// <returns>Whether or not the file exists.</returns>
        bool FileExists(string fileName);

        /// <summary>Get an arrary of file names from the current save device.</summary>
        /// <returns>An array of file names (including directories).</returns>
        string[] GetFiles();

        /// <summary>Get an arrary of file names from the current save device.</summary>
        /// <param name="directory">The directory to use to filter results.</param>
        /// <returns>An array of file names (including directories).</returns>
        string[] GetFiles(string directory);

        /// <summary>Get an arrary of file names from the current save device.</summary>
        /// <param name="directory">The directory to use to filter results.</param>
        /// <param name="pattern">The search pattern to use to filter results.</param>
        /// <returns>An array of file names (including directories).</returns>
        string[] GetFiles(string directory, string pattern);
    }
}
