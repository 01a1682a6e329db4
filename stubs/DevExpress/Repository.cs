// Stand-in for DevExpress.XtraEditors.Repository (DevExpress XtraEditors): the in-place editor settings that
// 010 .../Custom/AvROGrid.cs assigns. The grid stand-in shows cells read-only, so these only hold settings.
using System;
using System.Collections;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItem : Component, ISupportInitialize
	{
		public bool AllowFocused { get; set; }
		public bool AutoHeight { get; set; }
		public BorderStyles BorderStyle { get; set; }
		public string Name { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class RepositoryItemTextEdit : RepositoryItem
	{
		public ViewStyle Style { get; set; }
	}

	public class RepositoryItemCheckEdit : RepositoryItem
	{
	}

	public class RepositoryItemCollection : CollectionBase
	{
		public void AddRange(RepositoryItem[] items)
		{
			foreach (RepositoryItem item in items)
			{
				List.Add(item);
			}
		}
	}

	/// <summary>
	/// Editor settings shared by several grids.
	/// </summary>
	public class PersistentRepository : Component
	{
		private readonly RepositoryItemCollection items = new RepositoryItemCollection();

		public RepositoryItemCollection Items
		{
			get { return items; }
		}
	}
}
