public struct VFSFileEntryNode
{
	public long offset;
	public long size;

	public VFSFileEntryNode(long _offset,long _size){
		offset = _offset;
		size = _size;
	}
}
