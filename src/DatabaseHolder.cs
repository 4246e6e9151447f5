using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 탭으로 구분된 테이블 하나를 가진다. 첫 줄은 컬럼 이름, 첫 컬럼은 int id.
/// MakeDatabase must run before Column.
/// </summary>
public class DatabaseHolder : MonoBehaviour
{
	public TextAsset Table;

	private Dictionary<string, int> columns_ = null;
	private Dictionary<int, string[]> rows_ = null;

	public void MakeDatabase()
	{
		columns_ = new Dictionary<string, int>();
		rows_ = new Dictionary<int, string[]>();

		string[] lines = Table.text.Split('\n');
		string[] names = lines[0].TrimEnd('\r').Split('\t');
		for (int i = 0; i < names.Length; i++)
			columns_[names[i]] = i;

		for (int i = 1; i < lines.Length; i++)
		{
			string line = lines[i].TrimEnd('\r');
			if (line.Length == 0)
				continue;
			string[] cells = line.Split('\t');
			rows_[int.Parse(cells[0])] = cells;
		}
	}

	// An id with no row gives a column that is not IsValid.
	public DColumn Column(int id)
	{
		string[] cells = null;
		rows_.TryGetValue(id, out cells);
		return new DColumn(columns_, cells);
	}
}

/// <summary>
/// One row of a DatabaseHolder, read by column name.
/// </summary>
public class DColumn
{
	private Dictionary<string, int> columns_;
	private string[] cells_;

	public DColumn(Dictionary<string, int> columns, string[] cells)
	{
		columns_ = columns;
		cells_ = cells;
	}

	public bool IsValid
	{
		get { return cells_ != null; }
	}

	public string Cell(string name)
	{
		return cells_[columns_[name]];
	}
}
