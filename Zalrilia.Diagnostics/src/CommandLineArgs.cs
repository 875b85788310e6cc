/*
 * Reads the process command line once and keeps the raw arguments for lookup by position. It also
 * stores each argument after the program name as a name/value pair, with names compared
 * case-insensitively and trimmed. An argument without '=' becomes a name with an empty value.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Zalrilia.Diagnostics
{
	/// <summary>
	/// CommandLineArgs
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class CommandLineArgs
	{
		private NameValueCollection baseCollection;
		private StringCollection colstring;

		internal CommandLineArgs()
		{
			// The comparer makes name lookups ignore case and surrounding spaces.
			baseCollection = new NameValueCollection(new IgnoreCaseStringEqualityComparer());
			string[] args = Environment.GetCommandLineArgs();
			colstring=new StringCollection();
			colstring.AddRange(args);
			char chrEq = '=';
			// Starts at 1 because element 0 is the program itself.
			for(int i=1;i<args.Length;i++)
			{
				if (args[i].Contains(chrEq.ToString()))
				{
					string[] temp = args[i].Split(new char[]{chrEq},StringSplitOptions.None);
					// The stored value starts after the first '=', so "Mode=a=b" gives key "Mode"
					// and value "a=b".
					baseCollection.Add(temp[0].Trim(),args[i].Remove(0,args[i].IndexOf(chrEq)+1));
				}
				else
				{
					// Bare flags such as "/debug" are stored with an empty value, so the indexer
					// returns "" rather than null.
					baseCollection.Add(args[i],string.Empty);
				}
			}
		}
		/// <summary>
		/// 索引
		/// </summary>
		/// <param name="index">序号</param>
		/// <returns>字符串</returns>
		public string this[int index]
		{
			get
			{
				// Index 0 is the program path, and the first real argument is at 1.
				return colstring[index];
			}
		}
		/// <summary>
		/// 索引
		/// </summary>
		/// <param name="name">名称</param>
		/// <returns>字符串</returns>
		public string this[string name]
		{
			get
			{
				// A missing name gives null. A name given twice gives its values joined by commas.
				return baseCollection[name];
			}
		}

		/// <summary>
		/// 判断是否包含某个特定的参数
		/// </summary>
		/// <param name="name">参数名称</param>
		/// <returns>布尔值</returns>
		public bool Contains(string name)
		{
			// Unlike the indexer, this check compares names exactly, so "mode" is not found when
			// "Mode" was given.
			List<string> keys = new List<string>(baseCollection.AllKeys);
			return keys.Contains(name);
		}
	}

	internal class IgnoreCaseStringEqualityComparer : IEqualityComparer
	{
		bool IEqualityComparer.Equals(object x, object y)
		{
			if (x == null && y == null)
			{
				return true;
			}
			else if (x != null && y != null &&
				x.ToString().ToUpperInvariant().Trim().Equals(y.ToString().ToUpperInvariant().Trim()))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		int IEqualityComparer.GetHashCode(object obj)
		{
			if (obj == null)
			{
				return 0;
			}
			else if (obj.GetType().Equals(typeof(string)))
			{
				// Hashing the same normalized form keeps equal strings in the same bucket.
				return obj.ToString().ToUpperInvariant().Trim().GetHashCode();
			}
			else
			{
				// Non-string keys fall back to their own hash.
				return obj.GetHashCode();
			}
		}
	}
}
