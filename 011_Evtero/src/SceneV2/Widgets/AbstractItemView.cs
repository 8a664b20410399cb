using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Evtero.Events;
using Evtero.MVC;
using Evtero.Scene;

namespace Evtero.SceneV2.Widgets
{
	/// <summary>
	/// Represents views that show the items of a model through a binding, scrolled by touch. The
	/// items are scene objects under contentView, which moves by -ContentOffset; only the items of
	/// VisibleIndexes are made, and an item that scrolls out is given back to the binding.
	/// </summary>
	/// <remarks>
	/// A drag longer than TouchThreshold scrolls: the items get a cancel for the touch, and the
	/// rest of it goes to the scroll behaviour only. A touch that stays within the threshold is a
	/// tap at a point of the view (OnPointTouch, OnPointTouchUp).
	/// </remarks>
	public abstract class AbstractItemView : SceneObject
	{
		public static int TouchThreshold = 10;

		protected AbstractModel model;
		protected readonly SceneObject contentView;

		readonly SceneObject touchHook;
		readonly TapBehaviour tapBehaviour;
		readonly Dictionary<Index, ScrollItemContext> items = new Dictionary<Index, ScrollItemContext>();
		IDataViewBinding binding;
		ScrollBehavior scrollBehaviour;
		Size contentSize;
		Point touchStart;
		Point touchLast;
		bool scrolling;
		TaskCompletionSource<bool> invalidated;

		protected AbstractItemView(Game game, IDataViewBinding binding)
			: base(game, null)
		{
			this.binding = binding;

			contentView = new SceneObject(game, null);
			AddChild(contentView);

			// Over the items, so it sees every touch first and can take a drag from them.
			touchHook = new SceneObject(game, null);
			touchHook.DrawOrder = int.MaxValue;
			touchHook.IsTouchable = true;
			touchHook.TouchEvent += OnHookTouch;
			AddChild(touchHook);

			tapBehaviour = new DefaultTapBehaviour();
			tapBehaviour.Threshold = TouchThreshold * TouchThreshold;
			tapBehaviour.PointTouch = OnPointTouch;
			tapBehaviour.PointTouchUp = OnPointTouchUp;
		}

		public virtual AbstractModel DataModel
		{
			get { return model; }
			set
			{
				if (model != null)
					model.DataChanged -= OnDataChanged;
				model = value;
				if (model != null)
					model.DataChanged += OnDataChanged;
				OnModelChanged();
			}
		}

		public IDataViewBinding Binding
		{
			get { return binding; }
			set
			{
				ClearItems();
				binding = value;
				OnBindingChanged();
			}
		}

		/// <summary>
		/// How far the content is scrolled: the point of the content at the view's top left.
		/// </summary>
		public Vector2D ContentOffset
		{
			get { return -contentView.Model.Position; }
		}

		public virtual Size ContentSize
		{
			get { return contentSize; }
			set
			{
				contentSize = value;
				if (scrollBehaviour != null)
					scrollBehaviour.SetParams(Model.size, contentSize);
				if (VerticalBar != null)
					VerticalBar.UpdateSize(Model.size, contentSize);
				if (HorizontalBar != null)
					HorizontalBar.UpdateSize(Model.size, contentSize);
			}
		}

		public ScrollBehavior ScrollBehaviour
		{
			get { return scrollBehaviour; }
			set
			{
				if (scrollBehaviour != null)
				{
					scrollBehaviour.ChangePosition -= OnScrollPosition;
					scrollBehaviour.ScrollFinished -= OnScrollFinished;
				}
				scrollBehaviour = value;
				if (scrollBehaviour != null)
				{
					scrollBehaviour.ChangePosition += OnScrollPosition;
					scrollBehaviour.ScrollFinished += OnScrollFinished;
					scrollBehaviour.SetParams(Model.size, contentSize);
				}
			}
		}

		public IScrollBar VerticalBar { get; set; }

		public IScrollBar HorizontalBar { get; set; }

		/// <summary>
		/// An item was touched, or tapped (touched and let go without a drag).
		/// </summary>
		public event Action<Index> IndexTouch;

		public event Action<Index> IndexTouchUp;

		public abstract List<VisualIndex> VisibleIndexes();

		public abstract RectangleF VisualRect(Index index);

		protected abstract void UpdateGeometry();

		protected abstract void OnPointTouch(Point point);

		protected abstract void OnPointTouchUp(Point point);

		/// <summary>
		/// An item shown at index measured size; a view whose layout follows its items takes it.
		/// </summary>
		protected virtual void SetContentSize(Size size, Index index)
		{
		}

		protected virtual void BeginUpdateContent()
		{
		}

		protected virtual void EndUpdateContent()
		{
		}

		protected virtual void OnModelChanged()
		{
			if (IsInitialized)
			{
				ClearItems();
				UpdateGeometry();
				UpdateContent(true);
			}
		}

		protected virtual void OnBindingChanged()
		{
			OnModelChanged();
		}

		public override void Initialize()
		{
			if (IsInitialized)
				return;
			base.Initialize();
			UpdateGeometry();
			UpdateContent(true);
		}

		protected void DoIndexTouch(Index index)
		{
			if (IndexTouch != null)
				IndexTouch(index);
		}

		protected void DoIndexTouchUp(Index index)
		{
			if (IndexTouchUp != null)
				IndexTouchUp(index);
		}

		/// <summary>
		/// Shows the visible items: makes the ones missing, places all of them, and gives back the
		/// ones no longer visible; with force every item's data is set again.
		/// </summary>
		protected void UpdateContent(bool force)
		{
			if (!IsInitialized || model == null || binding == null)
				return;

			BeginUpdateContent();
			var visible = VisibleIndexes();
			var shown = new HashSet<Index>();
			for (int i = 0; i < visible.Count; i++)
				shown.Add(visible[i].Index);
			foreach (var index in new List<Index>(items.Keys))
			{
				if (!shown.Contains(index))
					GiveBack(index);
			}

			for (int i = 0; i < visible.Count; i++)
			{
				var index = visible[i].Index;
				var rect = visible[i].VisualRect;
				ScrollItemContext context;
				bool made = !items.TryGetValue(index, out context);
				if (made)
				{
					var data = model.Data(index);
					// A cell the model holds no data for (past the end of a grid's last row) shows no item.
					if (data == null)
						continue;
					context = binding.CreateItemContext(index, data);
					items.Add(index, context);
					binding.SetData(index, context.Item, data);
					var views = context.Item.Views;
					for (int v = 0; v < views.Count; v++)
						contentView.AddChild(views[v]);
				}
				else if (force)
				{
					binding.SetData(index, context.Item, model.Data(index));
				}

				var itemViews = context.Item.Views;
				for (int v = 0; v < itemViews.Count; v++)
					itemViews[v].Model.Position = new Vector2D(rect.X, rect.Y);

				var size = context.Item.ItemSize;
				if (!size.IsZero && (size.Width != (int)rect.Width || size.Height != (int)rect.Height))
					SetContentSize(size, index);
			}
			EndUpdateContent();
		}

		/// <summary>
		/// Lays the view out and sets every item's data again at the next update; completes then.
		/// </summary>
		public Task InvalidateAndWaitAsync()
		{
			if (invalidated == null)
				invalidated = new TaskCompletionSource<bool>();
			return invalidated.Task;
		}

		protected override void UpdateSelf(GameTime time)
		{
			base.UpdateSelf(time);
			touchHook.Model.Size = Model.Size;
			if (invalidated != null)
			{
				var done = invalidated;
				invalidated = null;
				UpdateGeometry();
				UpdateContent(true);
				done.SetResult(true);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				ClearItems();
			base.Dispose(disposing);
		}

		void ClearItems()
		{
			foreach (var index in new List<Index>(items.Keys))
				GiveBack(index);
		}

		void GiveBack(Index index)
		{
			var context = items[index];
			items.Remove(index);
			var views = context.Item.Views;
			for (int v = 0; v < views.Count; v++)
				contentView.RemoveChild(views[v], ComponentRemoveMode.Detach);
			binding.CacheItemContext(context);
		}

		void OnDataChanged(Index topLeft, Index bottomRight)
		{
			UpdateContent(true);
		}

		void OnScrollPosition(Vector2D offset)
		{
			contentView.Model.Position = -offset;
			if (VerticalBar != null)
				VerticalBar.UpdatePosition(contentView.Model.Position);
			if (HorizontalBar != null)
				HorizontalBar.UpdatePosition(contentView.Model.Position);
			UpdateContent(false);
		}

		void OnScrollFinished()
		{
			if (VerticalBar != null)
				VerticalBar.Hide();
			if (HorizontalBar != null)
				HorizontalBar.Hide();
		}

		void OnHookTouch(SceneObject hook, AbstractTouchEvent e)
		{
			if (e is LongTouchEvent)
				return;
			var start = LocalPoint(e.Touch.Location);
			if (e is TouchEvent)
			{
				touchStart = start;
				touchLast = start;
				scrolling = false;
				if (scrollBehaviour != null)
					scrollBehaviour.Down(contentView.Model.Position);
				tapBehaviour.OnDown(start);
				return;
			}

			var move = e as MoveEvent;
			var up = e as UpEvent;
			if (move == null && up == null)
			{
				// A cancelled touch is no tap.
				tapBehaviour.OnMove(touchStart, new Point(int.MinValue / 2, int.MinValue / 2));
				return;
			}

			var point = LocalPoint((move != null ? move.MoveTouch : up.UpTouch).Location);
			float dx = point.X - touchLast.X;
			float dy = point.Y - touchLast.Y;
			float dt = (float)((move != null ? move.MoveTouch : up.UpTouch).Time - e.Touch.Time).TotalMilliseconds;
			touchLast = point;

			if (move != null)
			{
				tapBehaviour.OnMove(touchStart, point);
				if (!scrolling)
				{
					int ox = point.X - touchStart.X;
					int oy = point.Y - touchStart.Y;
					scrolling = scrollBehaviour != null && ox * ox + oy * oy > TouchThreshold * TouchThreshold;
					if (scrolling)
					{
						contentView.SendEvent(new CancelTouchEvent(e.Touch));
						if (VerticalBar != null)
							VerticalBar.Show();
						if (HorizontalBar != null)
							HorizontalBar.Show();
					}
				}
				if (scrolling)
					scrollBehaviour.Move(contentView.Model.Position, dx, dy, dt, false);
			}
			else
			{
				tapBehaviour.OnUp(touchStart, point);
				if (scrolling)
					scrollBehaviour.Up(contentView.Model.Position, dx, dy, dt);
			}

			if (scrolling)
				e.Accept();
			if (up != null)
				scrolling = false;
		}

		Point LocalPoint(Point screen)
		{
			var local = TransformWorldToLocal(new Vector2D(screen.X, screen.Y));
			return new Point((int)Math.Floor(local.X), (int)Math.Floor(local.Y));
		}
	}
}
