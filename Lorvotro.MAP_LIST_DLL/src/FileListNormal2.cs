/*
 * Declares a behaviorless class whose five public fields start as null strings and zero.
 */
namespace Lorvotro.MAP_LIST_DLL
{
    public class FileListNormal2
    {
        public string frontfileName;
        public int index;
        public string currentPath;
        public string fullpath;
        public string rearfileName;
    }
}
