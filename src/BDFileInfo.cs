/// <summary>
/// Describes one packaged file by a type code (stream, asset bundle or scene), its asset path, and
/// that path with ".bytes" appended. The full-read flag is stored only for stream files and stays
/// false for the others.
/// </summary>
public class BDFileInfo {
    //文件类型
    public const int TYPE_STREAM = 1; //流文件
    public const int TYPE_ASSETBUNDLE = 2;
    public const int TYPE_SCENES = 3;

    public int fileType;
    public string internalAssetPath;
    public string documentPathname;

    public bool fullReadStream;

    public BDFileInfo(int fileType, string internalAssetPath, bool fullReadStream) {
        this.fileType = fileType;
        this.internalAssetPath = internalAssetPath;
        this.documentPathname = string.Format("{0}.bytes", internalAssetPath);
        if(fileType == TYPE_STREAM) {//流文件
            this.fullReadStream = fullReadStream;
        }
    }
}
