/*
 * Chooses whether a listing yields bare names or full paths.
 */
namespace brirevo {
    public enum FileFolderListResult {NameOnly,FullPath}
}
