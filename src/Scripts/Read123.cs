/*
 * Reads a tab-separated UTF-8 table into a rectangular string grid and passes it to the callback
 * with the table type. Blank lines are dropped, the width is that of the longest row and short
 * rows are padded with empty strings, so an empty file gives a 0×0 grid.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace BelvaLixLibrary {

	/// <summary>
	/// 读取数据表: UTF-8 文本, 每行一条, 单元格以 Tab 分开, 没有表头, 跳过空行.
	/// </summary>
	public class Read123 {

		public static void ReadBTB( string fileName, Action<string[,], Read_Data_33.Enum_ReadType> callback, Read_Data_33.Enum_ReadType type ) {
			string[][] rows = File.ReadAllLines(fileName, Encoding.UTF8)
				.Where(line => line.Trim().Length > 0)
				.Select(line => line.Split('\t'))
				.ToArray();

			int columns = rows.Length == 0 ? 0 : rows.Max(row => row.Length);
			string[,] data = new string[rows.Length, columns];
			for ( int i = 0; i < rows.Length; i++ ) {
				for ( int j = 0; j < columns; j++ ) {
					data[i, j] = j < rows[i].Length ? rows[i][j] : string.Empty;
				}
			}

			callback(data, type);
		}
	}
}
