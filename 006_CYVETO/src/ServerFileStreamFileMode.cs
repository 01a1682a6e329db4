using System.IO;

/// <summary>
/// Mode in which server opens file stream
/// </summary>
public enum ServerFileStreamFileMode
{
    /// <summary>
    /// Creates new file or overwrites existing
    /// </summary>
    Create = FileMode.Create,
    /// <summary>
    /// Creates new file and throws exception if already exists
    /// </summary>
    CreateNew = FileMode.CreateNew
}
