/*
 * A round message that keeps its named values in a string-keyed property map instead of fields,
 * with typed properties that cast what GetPropertyValue returns. The default constructor fills in
 * the value-type entries so their getters can unbox them. The copy constructor clones the map and
 * the dynamic action table.
 */
using System;
using System.Collections.Generic;
using MinigameEngine.Infrastructure.Messaging;
using Evtero.Actions;

namespace MinigameEngine.Core.Messaging
{
	public class RoundMessage : BaseMessage, IRoundMessage
	{
		/// <summary>
		/// Backing store for the typed properties. A missing key reads as null, which the int and
		/// bool getters cannot unbox.
		/// </summary>
		protected readonly Dictionary<string, object> Properties = new Dictionary<string, object>();

		public RoundMessage()
		{
			DynamicActions = new Dictionary<string, AbstractAction>();
			TotalWin = 0;
			SelectedValue = 0;
			OtherValues = new List<object>();
			AllValues = new List<object>();
			Picks = 1;
			IsShare = true;
			IsRestore = false;
			Result = MessageResult.Any;
			SetPicksManually = false;
		}

		public RoundMessage(MessageResult result):this()
		{
			Result = result;
		}

		/// <summary>
		/// This does not chain to the default constructor. The map and action table are copied into
		/// new dictionaries, but their values, such as the value lists, are the same objects, and
		/// SetPicksManually stays false.
		/// </summary>
		public RoundMessage(RoundMessage message)
		{
			Properties = new Dictionary<string, object>(message.Properties);
			DynamicActions = new Dictionary<string, AbstractAction>(message.DynamicActions);
			IsRestore = message.IsRestore;
		}

		/// <summary>
		/// A single instance built with the defaults, returned by every read of Empty.
		/// </summary>
		private static readonly RoundMessage EmptyMessage = new RoundMessage();
		public static RoundMessage Empty
		{
			get { return EmptyMessage; }
		}

		public int TotalWin
		{
			// Unboxing needs the stored value to be a boxed int, so a missing entry or another
			// numeric type throws.
			get { return (int)GetPropertyValue("TotalWin"); }
			set { SetValue("TotalWin", value); }
		}

		public int SelectedValue
		{
			get { return (int)GetPropertyValue("SelectedValue"); }
			set { SetValue("SelectedValue", value); }
		}

		public IEnumerable<object> OtherValues
		{
			get { return (IEnumerable<object>) GetPropertyValue("OtherValues"); }
			set { SetValue("OtherValues", value); }
		}

		public IEnumerable<object> AllValues
		{
			get { return (IEnumerable<object>)GetPropertyValue("AllValues"); }
			set { SetValue("AllValues", value); }
		}
        
		public int Picks
		{
			get { return (int)GetPropertyValue("Picks"); }
			set { SetValue("Picks", value); }
		}

		public bool SetPicksManually { get; set; }

		public bool IsShare
		{
			get { return (bool)GetPropertyValue("IsShare"); }
			set { SetValue("IsShare", value); }
		}

		public SelectionEventArgs SelectionArgs
		{
			get { return (SelectionEventArgs)GetPropertyValue("SelectionArgs"); }
			set { SetValue("SelectionArgs", value); }
		}

		public object GetPropertyValue(String key)
		{
			if (Properties.ContainsKey(key) == false)
			{
				return null;
			}
			return Properties[key];
		}

		public void SetValue(String key, object value)
		{
			if (Properties.ContainsKey(key))
			{
				Properties[key] = value;
			}
			else
			{
				Properties.Add(key, value);
			}
		}

		/// <summary>
		/// Stored in the same map under its own key, so GetSelection returns null until this has
		/// been called.
		/// </summary>
		public void ApplySelection(int index)
		{
			SetValue("currentSelectedIndex", index);
		}

		public object GetSelection()
		{
			return GetPropertyValue("currentSelectedIndex");
		}

		public Dictionary<string, AbstractAction> DynamicActions { get; private set; }

		public IEnumerable<string> States
		{
			// No constructor sets this, so it reads null until it is assigned.
			get { return (IEnumerable<string>)GetPropertyValue("States"); }
			set { SetValue("States", value); }
		}
	}
}
