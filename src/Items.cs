using System;
using System.Collections;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebToolbar
{
	/// <summary>
	/// The toolbar's items in order: buttons, groups and custom items.
	/// </summary>
	public class Items : CollectionBase
	{
		internal object owner;

		internal Items(object owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Gets the item at an index.
		/// </summary>
		public object this[int index]
		{
			get{ return this.List[index]; }
		}

		/// <summary>
		/// Adds an item at the end.
		/// </summary>
		public int Add(object item)
		{
			return this.List.Add(item);
		}

		/// <summary>
		/// Removes an item.
		/// </summary>
		public void Remove(object item)
		{
			this.List.Remove(item);
		}

		/// <summary>
		/// Links every item to the owner again: lifetime 0 when the toolbar is made or has loaded its view state, 1 after its Init.
		/// </summary>
		public void InitializeLifetime(int lifetime)
		{
			for (int i = 0; i < this.Count; i++)
				this.OnInsertComplete(i, this.List[i]);
		}

		/// <summary>
		/// Links an added button or group to the owner.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{
			TBObject item = value as TBObject;
			if (item != null)
				item.Parent = this.owner;
		}

		internal object SaveViewState()
		{
			object[] state = new object[this.Count];
			for (int i = 0; i < state.Length; i++)
			{
				object item = this.List[i];
				TBObject tbItem = item as TBObject;
				state[i] = new Pair(item.GetType(), tbItem != null ? tbItem.SaveState() : ((TBCustom)item).Tag);
			}
			return state;
		}

		internal void LoadViewState(object savedState)
		{
			object[] state = (object[])savedState;
			ArrayList items = new ArrayList();
			for (int i = 0; i < state.Length; i++)
			{
				Pair pair = (Pair)state[i];
				object item = i < this.Count && this.List[i].GetType() == (Type)pair.First ? this.List[i] : Activator.CreateInstance((Type)pair.First);
				TBObject tbItem = item as TBObject;
				if (tbItem != null)
					tbItem.LoadState(pair.Second);
				else
					((TBCustom)item).Tag = pair.Second;
				items.Add(item);
			}
			this.Clear();
			foreach (object item in items)
				this.List.Add(item);
		}
	}

	/// <summary>
	/// The buttons of a group.
	/// </summary>
	public class CheckItems : Items
	{
		internal CheckItems(TBButtonGroup group) : base(group)
		{
		}

		/// <summary>
		/// Gets the button at an index.
		/// </summary>
		public new TBarButton this[int index]
		{
			get{ return (TBarButton)base[index]; }
		}
	}
}
