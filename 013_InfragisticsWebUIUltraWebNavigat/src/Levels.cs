using System;
using System.Collections;
using System.Drawing.Design;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebNavigator
{
	[Serializable]
	[PersistenceMode(PersistenceMode.InnerProperty)]
	public class Levels : ICollection, IEnumerable, IList, IStateManager
	{
		const int LEVELCOUNT=200;

		private Level[] levels;

		private bool _isTrackingViewState;

		class LevelEnumerator : IEnumerator
		{
			private Levels theLevels;
			private int location;
			private int count;

			public LevelEnumerator(Levels theLevels)
			{
				this.theLevels = theLevels;
				this.location = -1;
				this.count = LEVELCOUNT;
			}

			#region IEnumerator Members

			public bool MoveNext()
			{
				for(location=location+1;location < count;location++)
				{
					if (theLevels.item(location) != null)
						return true;
				}

				return false;
			}

			public object Current
			{
				get
				{
					if (location >= this.count)
						return null;
					return theLevels[location];
				}
			}

			public void Reset()
			{
				location = -1;
				count = LEVELCOUNT;
			}

			#endregion
		}

		/// <summary>
		/// The number of levels in the collection
		/// </summary>
		public int Count
		{
			get 
			{
				int ret = 0;
				for(int i = 0; i < LEVELCOUNT; i++)
				{
					if (levels[i] != null)
						ret ++;
				}
				return ret;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Levels"/> class.
		/// </summary>
		public Levels()
		{
			levels = new Level[LEVELCOUNT];
		}

		/// <summary>
		/// Clears all contents in the collection
		/// </summary>
		public void Clear()
		{
			for(int i = 0; i < LEVELCOUNT; i++)
			{
				Level lev = (Level) levels[i];
				if (lev != null)
				{
					lev.ColumnName = null;
					lev.LevelClass = null;
					lev.LevelImage = null;
					lev.LevelIslandClass = null;
					lev.LevelHoverClass = null;
					lev.LevelHiliteClass = null;
					lev.RelationName = null;
					lev.LevelCheckBoxes = CheckBoxes.False;
				}
			}
		}
		
		#region IList Members

		int IList.Add(object value)
		{
			return this.Add((Level) value);
		}

		/// <summary>
		/// Adds an item to the Levels collection.
		/// </summary>
		public int Add( Level level )
		{
			if(level.Index< 0 || level.Index>=LEVELCOUNT)
			{
				return -1;
			}
			
			this.levels[level.Index]=level;

			if(this._isTrackingViewState)
			{
				((IStateManager)levels[level.Index]).TrackViewState();
			}
			return level.Index;
		}

		/// <summary>
		/// Gets or sets a Level from the collection with an Object parameter.
		/// </summary>
		object IList.this [int index]
		{
			get
			{
				return this[index];
			}
			set
			{
				this[index] = (Level) value;
			}
		}

		/// <summary>
		/// Gets or sets the Level with an integer key
		/// </summary>
		public Level this[int index]
		{
			get
			{
				if(index>=LEVELCOUNT	|| index<0)
				{
					return null;
				}

				if(levels[index]==null)
				{
					levels[index]=new Level();

					if(this._isTrackingViewState)
					{
						((IStateManager)levels[index]).TrackViewState();
					}

					levels[index].Index=index;
				}

				return this.levels[index];
			}
			set
			{
				this.levels[index]=value;
				if(value!=null)
				{
					value.Index=index;
				}
			}
		}

		internal Level item(int index)
		{
			if(index >= LEVELCOUNT	|| index<0)
			{
				return null;
			}

			if(this.levels[index]==null)
			{
				return null;
			}

			return this.levels[index];
		}

		#endregion

		#region ICollection Members

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}

		object ICollection.SyncRoot
		{
			get { return this; }
		}

		/// <summary>
		/// Copies the Levels collection to a specified array.
		/// </summary>
		void ICollection.CopyTo(Array array, int index)
		{
			int j = index;
			for(int i = 0; i < LEVELCOUNT; i++)
			{
				if (levels[i] != null)
					array.SetValue(levels[i], j++);
			}
		}

        /// <summary>
        /// Gets an enumerator for the Levels collection.
        /// </summary>
		public IEnumerator GetEnumerator()
		{
			return new LevelEnumerator(this);
		}

		#endregion

		#region IList Members

		bool IList.IsFixedSize
		{
			get { return false; }
		}

		bool IList.IsReadOnly
		{
			get { return false; }
		}

		bool IList.Contains(object value)
		{
			for(int c=0;c<LEVELCOUNT;c++)
			{
				Level lev=levels[c];
				if(lev==value)
				{
					return true;
				}
			}
			return false;
		}

		int IList.IndexOf(object value)
		{
			for(int c=0;c<LEVELCOUNT;c++)
			{
				Level lev=levels[c];
				if(lev==value)
				{
					return c;
				}
			}
			return -1;
		}

		void IList.Insert(int index, object value)
		{
		}

		private int IndexOf(Leaf value)
		{
			return ((IList) this).IndexOf(value);
		}

		private void Remove(Leaf value)
		{
			((IList) this).Remove(value);
		}

		private void Insert(int index, Level value)
		{
		}

		private bool Contains(Leaf value)
		{
			return (((IList) this).Contains(value));
		}

		private void CopyTo(Levels value, int index)
		{
		}
		#endregion

		void IList.Remove(object value)
		{
		}

		void IList.RemoveAt(int index)
		{
		}

		#region IStateManager Members

		bool IStateManager.IsTrackingViewState
		{
			get { return this._isTrackingViewState; }
		}

		/// <summary>
		/// Restores the levels from the saved view state.
		/// </summary>
		void IStateManager.LoadViewState(object savedState)
		{
			if(savedState == null)
			{
				return;
			}

			ArrayList arr=(ArrayList)savedState;

			int count=arr.Count;

			for(int i=0; i<count; i++)
			{
				Level lev = new Level();
				if(this._isTrackingViewState)
				{
					((IStateManager)lev).TrackViewState();
				}
				((IStateManager)lev).LoadViewState(arr[i]);
				int index = lev.Index;
				if (index!=-1)
					this[index]=lev;
			}

			// make sure no blank levels remain in the array
			for (int i=0;i<LEVELCOUNT;i++)
			{
				if (this.levels[i]==null)
				{
					this.levels[i]=new Level();
				}	
			}
		}

		/// <summary>
		/// Starts tracking view state changes for the collection and its levels.
		/// </summary>
		void IStateManager.TrackViewState()
		{
			//track the viewState
			this._isTrackingViewState=true;

			foreach(Level i in this)
			{
				((IStateManager)i).TrackViewState();
			}


			
		}

		/// <summary>
		/// Saves the view state of every level that holds values.
		/// </summary>
		/// <returns></returns>
		object IStateManager.SaveViewState()
		{
			ArrayList stateArray=new ArrayList(1);
			for(int i=0; i<LEVELCOUNT; i++)
			{
				if(this.levels[i]!=null && !this.levels[i].IsNull())
				{
					this[i].Index=i;
					this[i].SetDirty();
					stateArray.Add(((IStateManager)this[i]).SaveViewState());
				}
			}
			return stateArray;
		}
		#endregion
	}
}
