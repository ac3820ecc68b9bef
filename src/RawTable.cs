/*
 * Loads a table from a binary text asset into a column-major grid of boxed values, then reads
 * cells back through typed getters. readBinary must run first: it fills _data, _nRows and
 * _nColumns, and fills _colType when the header marks the table as typed. Every getter checks the
 * column label. In typed tables each cell is boxed as the exact type its label selects, and a
 * label mismatch logs a warning and returns a zero value. In untyped tables every cell is a string
 * that the numeric getters parse. Static helpers turn comma- or semicolon-separated cell text into
 * lists, vectors and colors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace Bravetec
{
	public class RawTable
	{
		/// <summary>
		/// Indexed [column, row] and boxed per column label (string, sbyte, short, int, uint or
		/// float), which is why the getters unbox label by label.
		/// </summary>
		public object[,] _data;
		/// <summary>
		/// One label per column from the file header; assigned only when _defineColType is true,
		/// and consulted only then.
		/// </summary>
		public string[] _colType;
		public int _nRows;
		public int _nColumns;
		/// <summary>
		/// Header flag: true means the file lists a label per column and stores cells in binary
		/// form; false means every cell is a length-prefixed string.
		/// </summary>
		private bool _defineColType;

		/// <summary>
		/// The switch in readBinary and the getters match this same text as string literals.
		/// </summary>
		private const string Lbl_Str = "String";
		private const string Lbl_Byte = "Num8";
		private const string Lbl_Short = "Num16";
		private const string Lbl_Int = "Num32";
		private const string Lbl_Float = "Float";
		private const string Lbl_Bool = "Bool";
		private const string Lbl_UseLess = "Useless";
		private const string Lbl_UInt = "UNum32";

		/// <summary>
		/// Tries ScTableMgr.assetbundleLoader first when one is set, then Resources. Layout: a bool
		/// typed flag, an Int32 row count, an Int32 column count, the column labels if typed, and
		/// then every row of one column before the next column starts.
		/// </summary>
		public void readBinary(string tableName)
		{
			// Drops the previous grid first, so a missing asset leaves _data null rather than
			// stale.
			this.ClearData();
			TextAsset textAsset = null;
			string assetName = "dat/" + tableName;
			if (ScTableMgr.assetbundleLoader != null)
			{
				textAsset = ScTableMgr.assetbundleLoader.LoadAssetData<TextAsset>(assetName);
			}
			if (textAsset == null)
			{
				textAsset = (Resources.Load(assetName) as TextAsset);
			}
			if (textAsset != null)
			{
				MemoryStream input = new MemoryStream(textAsset.bytes);
				// Encoding.Unicode governs only how ReadString decodes labels and string cells;
				// numeric reads are unaffected.
				BinaryReader binaryReader = new BinaryReader(input, Encoding.Unicode);
				int columnCount = 0;
				int rowCount = 0;
				this._defineColType = binaryReader.ReadBoolean();
				rowCount = binaryReader.ReadInt32();
				columnCount = binaryReader.ReadInt32();
				this._nRows = rowCount;
				this._nColumns = columnCount;
				// An empty table is only logged; the loops below then run zero times.
				if (this._nRows == 0 || this._nColumns == 0)
				{
					DebugUtils.Log("Error reading tablesize Rows is " + this._nRows.ToString() + " and _nColumns is " + this._nColumns.ToString() + ".");
				}
				if (this._defineColType)
				{
					this._colType = new string[this._nColumns];
					for (int i = 0; i < columnCount; i++)
					{
						this._colType[i] = binaryReader.ReadString();
					}
				}
				this._data = new object[this._nColumns, this._nRows];
				for (int j = 0; j < columnCount; j++)
				{
					if (this._defineColType)
					{
						byte[] bytes;
						switch (this._colType[j])
						{
						case "String":
							for (int k = 0; k < rowCount; k++)
							{
								this._data[j, k] = binaryReader.ReadString();
							}
							break;
						case "Num8":
							// One byte per row, reinterpreted as signed: 0xFF becomes -1.
							bytes = binaryReader.ReadBytes(rowCount);
							for (int k = 0; k < rowCount; k++)
							{
								this._data[j, k] = (sbyte)bytes[k];
							}
							break;
						case "Num16":
							// Two bytes per row, little-endian: bytes 0x34, 0x12 give 0x1234 =
							// 4660.
							bytes = binaryReader.ReadBytes(rowCount * 2);
							for (int k = 0; k < rowCount; k++)
							{
								this._data[j, k] = (short)(((int)bytes[k * 2 + 1] & 255) << 8 | ((int)bytes[k * 2] & 255));
							}
							break;
						case "Num32":
							// Four bytes per row, little-endian. UNum32 uses the same layout boxed
							// as uint, so FF FF FF FF gives -1 here and 4294967295 there.
							bytes = binaryReader.ReadBytes(rowCount * 4);
							for (int k = 0; k < rowCount; k++)
							{
								this._data[j, k] = (((int)bytes[k * 4 + 3] & 255) << 24 | ((int)bytes[k * 4 + 2] & 255) << 16 | ((int)bytes[k * 4 + 1] & 255) << 8 | ((int)bytes[k * 4] & 255));
							}
							break;
						case "UNum32":
							bytes = binaryReader.ReadBytes(rowCount * 4);
							for (int k = 0; k < rowCount; k++)
							{
								this._data[j, k] = (((uint)bytes[k * 4 + 3] & 255u) << 24 | ((uint)bytes[k * 4 + 2] & 255u) << 16 | ((uint)bytes[k * 4 + 1] & 255u) << 8 | ((uint)bytes[k * 4] & 255u));
							}
							break;
						case "Float":
							for (int k = 0; k < rowCount; k++)
							{
								this._data[j, k] = binaryReader.ReadSingle();
							}
							break;
						case "Bool":
							for (int k = 0; k < rowCount; k++)
							{
								// Stored one signed byte per row as sbyte, so GetInt and GetBool
								// unbox it as sbyte.
								this._data[j, k] = binaryReader.ReadSByte();
							}
							break;
						// Useless columns consume no bytes from the stream; the getters return
						// their zero value before reading these cells.
						case "Useless":
							for (int k = 0; k < rowCount; k++)
							{
								this._data[j, k] = 0;
							}
							break;
						// Unrecognised labels are read as strings, the same as String.
						default:
							for (int k = 0; k < rowCount; k++)
							{
								this._data[j, k] = binaryReader.ReadString();
							}
							break;
						}
					}
					else
					{
						for (int k = 0; k < rowCount; k++)
						{
							this._data[j, k] = binaryReader.ReadString();
						}
					}
				}
				input.Close();
				binaryReader.Close();
			}
			else
			{
				DebugUtils.Log("Error reading table:" + tableName);
			}
		}

		public string GetStr(int row, int column)
		{
			if (row < this._nRows && column < this._nColumns)
			{
				if (this._defineColType)
				{
					if (this._colType[column] == "Useless")
					{
						return string.Empty;
					}

					// A mismatched label only logs. The cast below still succeeds for cells stored
					// as strings, such as those in a column with an unrecognised label.
					if (this._colType[column] != "String")
					{
						DebugUtils.LogWarning(string.Concat(new string[]
						{
							"Wrong Type Set!",
							row.ToString(),
							" Columns: ",
							column.ToString(),
							". Excel Type: ",
							this._colType[column],
							" . Code read Type : String"
						}));
					}
					return (string)this._data[column, row];
				}
				else
				{
					// Untyped cells are strings, so ToString returns them unchanged.
					return this._data[column, row].ToString();
				}
			}
			else
			{
				DebugUtils.LogWarning(string.Concat(new string[]
				{
					"Error reading Row: ",
					row.ToString(),
					" Columns: ",
					column.ToString(),
					"."
				}));
				return string.Empty;
			}
		}

		/// <summary>
		/// Unboxing must name the stored type exactly, so each label is unboxed as what readBinary
		/// boxed and then widened: a Num8 cell of -1 returns -1. Float, String and UNum32 columns
		/// warn and give 0.
		/// </summary>
		public int GetInt(int row, int column)
		{
			if (row < this._nRows && column < this._nColumns)
			{
				if (this._defineColType)
				{
					if (this._colType[column] == "Useless")
					{
						return 0;
					}
					if (this._colType[column] == "Num32")
					{
						return (int)this._data[column, row];
					}
					if (this._colType[column] == "Num8")
					{
						return (int)((sbyte)this._data[column, row]);
					}
					if (this._colType[column] == "Num16")
					{
						return (int)((short)this._data[column, row]);
					}
					if (this._colType[column] == "Bool")
					{
						return (int)((sbyte)this._data[column, row]);
					}
					DebugUtils.LogWarning(string.Concat(new string[]
					{
						"Error Format set Row : ",
						row.ToString(),
						" Column: ",
						column.ToString(),
						". Excel Type: ",
						this._colType[column],
						" . Code read Type : Num32"
					}));
					return 0;
				}
				else
				{
					// Parses under the current culture; an empty cell gives 0 and non-numeric text
					// throws.
					string text = this.GetStr(row, column);
					if (text != string.Empty)
					{
						return int.Parse(text);
					}
				}
			}
			else
			{
				DebugUtils.LogWarning(string.Concat(new string[]
				{
					"Error when try int.parse in Row: ",
					row.ToString(),
					" Columns: ",
					column.ToString(),
					"."
				}));
			}
			return 0;
		}

		/// <summary>
		/// Signed labels convert with the default unchecked cast, so a Num32 or Num8 cell of -1
		/// returns 4294967295.
		/// </summary>
		public uint GetUInt(int row, int column)
		{
			if (row < this._nRows && column < this._nColumns)
			{
				if (this._defineColType)
				{
					if (this._colType[column] == "Useless")
					{
						return 0u;
					}
					if (this._colType[column] == "Num32")
					{
						return (uint)((int)this._data[column, row]);
					}
					if (this._colType[column] == "UNum32")
					{
						return (uint)this._data[column, row];
					}
					if (this._colType[column] == "Num8")
					{
						return (uint)((sbyte)this._data[column, row]);
					}
					if (this._colType[column] == "Num16")
					{
						return (uint)((short)this._data[column, row]);
					}
					if (this._colType[column] == "Bool")
					{
						return (uint)((sbyte)this._data[column, row]);
					}
					DebugUtils.LogWarning(string.Concat(new string[]
					{
						"Error Format set Row : ",
						row.ToString(),
						" Column: ",
						column.ToString(),
						". Excel Type: ",
						this._colType[column],
						" . Code read Type : Num32"
					}));
					return 0u;
				}
				else
				{
					string text = this.GetStr(row, column);
					if (text != string.Empty)
					{
						return uint.Parse(text);
					}
				}
			}
			else
			{
				DebugUtils.LogWarning(string.Concat(new string[]
				{
					"Error when try int.parse in Row: ",
					row.ToString(),
					" Columns: ",
					column.ToString(),
					"."
				}));
			}
			return 0u;
		}

		/// <summary>
		/// Accepts only Num16; Num8 or Num32 columns warn and return 0 even when the value would
		/// fit.
		/// </summary>
		public short GetShort(int row, int column)
		{
			if (row < this._nRows && column < this._nColumns)
			{
				if (this._defineColType)
				{
					if (this._colType[column] == "Useless")
					{
						return 0;
					}
					if (this._colType[column] == "Num16")
					{
						return (short)this._data[column, row];
					}
					DebugUtils.LogWarning(string.Concat(new string[]
					{
						"Error Format set: ",
						row.ToString(),
						" Columns: ",
						column.ToString(),
						". Excel Type: ",
						this._colType[column],
						" . Code read Type : Num16"
					}));
					return 0;
				}
				else
				{
					string text = this.GetStr(row, column);
					if (text != string.Empty)
					{
						return short.Parse(text);
					}
				}
			}
			else
			{
				DebugUtils.LogWarning(string.Concat(new string[]
				{
					"Error when try short.parse in Row: ",
					row.ToString(),
					" Columns: ",
					column.ToString(),
					"."
				}));
			}
			return 0;
		}

		/// <summary>
		/// Accepts only Num8; Bool columns, though also stored as sbyte, warn and return 0.
		/// </summary>
		public sbyte GetSByte(int row, int column)
		{
			if (row < this._nRows && column < this._nColumns)
			{
				if (this._defineColType)
				{
					if (this._colType[column] == "Useless")
					{
						return 0;
					}
					if (this._colType[column] == "Num8")
					{
						return (sbyte)this._data[column, row];
					}
					DebugUtils.LogWarning(string.Concat(new string[]
					{
						"Error Format set: ",
						row.ToString(),
						" Columns: ",
						column.ToString(),
						". Excel Type: ",
						this._colType[column],
						" . Code read Type : Num8"
					}));
					return 0;
				}
				else
				{
					string text = this.GetStr(row, column);
					if (text != string.Empty)
					{
						return sbyte.Parse(text);
					}
				}
			}
			else
			{
				DebugUtils.LogWarning(string.Concat(new string[]
				{
					"Error when try byte.parse in Row: ",
					row.ToString(),
					" Columns: ",
					column.ToString(),
					"."
				}));
			}
			return 0;
		}

		/// <summary>
		/// Typed tables accept only Float columns. Untyped text is parsed with the invariant
		/// culture, so "1.5" reads as 1.5 under any device locale.
		/// </summary>
		public float GetFloat(int row, int column)
		{
			if (row >= this._nRows || column >= this._nColumns)
			{
				DebugUtils.LogWarning(string.Concat(new string[]
				{
					"Error when try float.parse in Row: ",
					row.ToString(),
					" Columns: ",
					column.ToString(),
					"."
				}));
			}
			else
			{
				if (this._defineColType)
				{
					if (this._colType[column] == "Useless")
					{
						return 0f;
					}
					if (this._colType[column] == "Float")
					{
						return (float)this._data[column, row];
					}
					DebugUtils.LogWarning(string.Concat(new string[]
					{
						"Error Format set: ",
						row.ToString(),
						" Columns: ",
						column.ToString(),
						". Excel Type: ",
						this._colType[column],
						" . Code read Type : Float"
					}));
					return 0f;
				}
				string text = this.GetStr(row, column);
				if (text != string.Empty)
				{
					return float.Parse(text, CultureInfo.InvariantCulture);
				}
			}
			return 0f;
		}

		/// <summary>
		/// True only for exactly 1, so a Num16 cell of 2 gives false. Convert.ToInt32 reads the
		/// sbyte, short and int boxes without an exact-type unbox.
		/// </summary>
		public bool GetBool(int row, int column)
		{
			if (row < this._nRows && column < this._nColumns)
			{
				if (this._defineColType)
				{
					if (this._colType[column] == "Useless")
					{
						return false;
					}
					if (this._colType[column] == "Num8" || this._colType[column] == "Num32" || this._colType[column] == "Num16")
					{
						return Convert.ToInt32(this._data[column, row]) == 1;
					}
					if (this._colType[column] == "Bool")
					{
						return (sbyte)this._data[column, row] == 1;
					}
					DebugUtils.LogWarning(string.Concat(new string[]
					{
						"Error Format set: ",
						row.ToString(),
						" Columns: ",
						column.ToString(),
						". Excel Type: ",
						this._colType[column],
						" . Code read Type : Bool"
					}));
					return false;
				}
				else
				{
					string text = this.GetStr(row, column);
					if (text != string.Empty)
					{
						// "1" gives true and "0" false, while "true" throws from int.Parse.
						return int.Parse(text) == 1;
					}
				}
			}
			else
			{
				DebugUtils.LogWarning(string.Concat(new string[]
				{
					"Error when try int.parse in Row: ",
					row.ToString(),
					" Columns: ",
					column.ToString(),
					"."
				}));
			}
			return false;
		}

		/// <summary>
		/// Empty entries are skipped, so "1,,2" gives two items and "" gives an empty list with a
		/// warning. Parsing uses the invariant culture, and a bad entry throws.
		/// </summary>
		public static List<float> ParseFloatList(string _str)
		{
			List<float> list = new List<float>();
			string[] array = _str.Split(new char[]
			{
				','
			});
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] != string.Empty)
				{
					float item = float.Parse(array[i], CultureInfo.InvariantCulture);
					list.Add(item);
				}
			}
			if (list.Count == 0)
			{
				DebugUtils.LogWarning("Error when try ParseFloatList" + _str);
			}
			return list;
		}

		/// <summary>
		/// Empty entries are skipped, so "1,,2," gives [1, 2]. Parsing uses the current culture and
		/// throws on a bad entry.
		/// </summary>
		public static List<int> ParseIntList(string _str)
		{
			List<int> list = new List<int>();
			string[] array = _str.Split(new char[]
			{
				','
			});
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] != string.Empty)
				{
					int item = int.Parse(array[i]);
					list.Add(item);
				}
			}
			if (list.Count == 0)
			{
				DebugUtils.LogWarning("Error when try ParseIntList" + _str);
			}
			return list;
		}

		/// <summary>
		/// Entries are kept untrimmed, so "a, b" gives "a" and " b".
		/// </summary>
		public static List<string> ParseStringList(string _str)
		{
			List<string> list = new List<string>();
			string[] array = _str.Split(new char[]
			{
				','
			});
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] != string.Empty)
				{
					string item = array[i];
					list.Add(item);
				}
			}
			if (list.Count == 0)
			{
				DebugUtils.LogWarning("Error when try ParseStringList" + _str);
			}
			return list;
		}

		/// <summary>
		/// Reads ';'-separated "serverId:level" pairs into Vector2(serverId, level), so "3:10;5:20"
		/// gives (3,10) and (5,20). The exact text "0" returns an empty list without a warning.
		/// </summary>
		public static List<Vector2> ParseServerIdLevelList(string _str)
		{
			List<Vector2> list = new List<Vector2>();
			if (_str == "0")
			{
				return list;
			}
			string[] array = _str.Split(new char[]
			{
				';'
			});
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] != string.Empty)
				{
					string text = array[i];
					string[] parts = text.Split(new char[]
					{
						':'
					});
					// An entry without ':' is skipped silently, and any parts after the second are
					// ignored.
					if (parts.Length >= 2)
					{
						int serverId = int.Parse(parts[0]);
						int level = int.Parse(parts[1]);
						list.Add(new Vector2((float)serverId, (float)level));
					}
				}
			}
			if (list.Count == 0)
			{
				DebugUtils.LogWarning("Error when try ParseIntList" + _str);
			}
			return list;
		}

		/// <summary>
		/// "a-b" expands inclusively, so "1,3-5" gives [1, 3, 4, 5]. A descending range such as
		/// "5-3" adds nothing, and "-2" splits into an empty first part and is dropped.
		/// </summary>
		public static List<int> ParseIntListWithRange(string _str)
		{
			List<int> list = new List<int>();
			string[] array = _str.Split(new char[]
			{
				','
			});
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] != string.Empty)
				{
					string text = array[i];
					if (text.Contains("-"))
					{
						string[] parts = text.Split(new char[]
						{
							'-'
						});
						if (parts.Length >= 2 && parts[0] != string.Empty && parts[0] != "" && parts[1] != string.Empty && parts[1] != "")
						{
							int start = int.Parse(parts[0]);
							int end = int.Parse(parts[1]);
							if (start <= end)
							{
								for (int j = start; j <= end; j++)
								{
									list.Add(j);
								}
							}
						}
					}
					else
					{
						int item = int.Parse(text);
						list.Add(item);
					}
				}
			}
			if (list.Count == 0)
			{
				DebugUtils.LogWarning("Error when try ParseIntListWithRange " + _str);
			}
			return list;
		}

		/// <summary>
		/// A leading "(" strips the first and last characters, so "(1,2,3)" becomes "1,2,3". Any
		/// count other than three returns the zero vector.
		/// </summary>
		public static Vector3 ParseVector3(string _str)
		{
			if (_str.StartsWith("("))
			{
				_str = _str.Substring(1, _str.Length - 2);
			}
			Vector3 vector = default(Vector3);
			string[] array = _str.Split(new char[]
			{
				','
			});
			if (array.Length == 3)
			{
				vector.x = float.Parse(array[0], CultureInfo.InvariantCulture);
				vector.y = float.Parse(array[1], CultureInfo.InvariantCulture);
				vector.z = float.Parse(array[2], CultureInfo.InvariantCulture);
			}
			return vector;
		}

		/// <summary>
		/// Returns a Color in r, g, b, a order. Other counts leave all components 0, and
		/// parentheses are not stripped, so "(1,1,1,1)" throws.
		/// </summary>
		public static Color ParseVector4(string _str)
		{
			Color result = default(Color);
			string[] array = _str.Split(new char[]
			{
				','
			});
			if (array.Length == 4)
			{
				result.r = float.Parse(array[0], CultureInfo.InvariantCulture);
				result.g = float.Parse(array[1], CultureInfo.InvariantCulture);
				result.b = float.Parse(array[2], CultureInfo.InvariantCulture);
				result.a = float.Parse(array[3], CultureInfo.InvariantCulture);
			}
			return result;
		}

		/// <summary>
		/// "1,0,0,1" gives opaque red; any other count gives all zeros.
		/// </summary>
		public static Color ParseColor(string _str)
		{
			Color result = default(Color);
			string[] array = _str.Split(new char[]
			{
				','
			});
			if (array.Length == 4)
			{
				result.r = float.Parse(array[0], CultureInfo.InvariantCulture);
				result.g = float.Parse(array[1], CultureInfo.InvariantCulture);
				result.b = float.Parse(array[2], CultureInfo.InvariantCulture);
				result.a = float.Parse(array[3], CultureInfo.InvariantCulture);
			}
			return result;
		}

		/// <summary>
		/// Releases only the grid; _nRows, _nColumns and _colType keep their values until the next
		/// readBinary.
		/// </summary>
		public void ClearData()
		{
			this._data = null;
		}
	}
}
