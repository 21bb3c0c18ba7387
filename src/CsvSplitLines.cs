/// <summary>
/// Cvs分割腿格式内容
/// </summary>
public class CsvSplitLines
{
	/// <summary>
	/// Grid indexed as [row, column]. Init allocates it and must run before SetLine or Get.
	/// </summary>
	string[,] lineData;
	
	public int column;
	public int row;
	
	public string Get(int _row, int _column)
	{
		// Indices at or past the sizes given to Init return an empty string instead of throwing.
		if(_row < row && _column < column) {
			return lineData[_row, _column];
		}
		
		return string.Empty;
	}
	
	public void Init(int _row, int _column)
	{
		row = _row;
		column = _column;
		
		lineData = new string[row, column];
	}
	
	public void SetLine(int index, string[] line)
	{
		// Copies the line into the row from column 0; a shorter line leaves later cells null.
		for(int i = 0; i < line.Length; i++) {
			lineData[index, i] = line[i];
		}
	}
}
