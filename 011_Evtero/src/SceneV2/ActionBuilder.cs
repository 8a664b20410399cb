using System;
using System.Collections.Generic;
using System.Reflection;
using Evtero.Actions;
using Evtero.Scene;
using Evtero.SceneV2.Resource;
using Operation = Evtero.SceneV2.Resource.Operation;

namespace Evtero.SceneV2
{
	/// <summary>
	/// Builds the actions of an actions resource on a component: a name stands for the action of
	/// that name in the same resource, a list for its actions one after another. An interpolation
	/// moves a registered property through its frames (a frame's time is from the start of the
	/// action; its interpolation and time function lead to the next frame), and its operation
	/// says whether the values are set, or added to or multiplied with the value the property had
	/// when the action began.
	/// </summary>
	public class ActionBuilder : IActionBuilder
	{
		private static readonly MethodInfo interpolate = typeof(ActionBuilder).GetMethod("Interpolate", BindingFlags.NonPublic | BindingFlags.Static);
		private static readonly MethodInfo discrete = typeof(ActionBuilder).GetMethod("Discrete", BindingFlags.NonPublic | BindingFlags.Static);

		private readonly Game _game;

		public ActionBuilder(Game game)
		{
			_game = game;
		}

		public AbstractIntervalAction BuildAction(FastString name, GameComponent destObject, ActionsResource actionsResource)
		{
			object resource;
			if (!actionsResource.Actions.TryGetValue(name, out resource))
				throw new ArgumentException("no action \"" + name + "\" in the resource");
			var action = BuildAction(resource, destObject, actionsResource);
			action.Id = name;
			return action;
		}

		public AbstractIntervalAction BuildAction(object resource, GameComponent destObject, ActionsResource actionsResource)
		{
			if (resource is string)
				return BuildAction(FastString.Make((string)resource), destObject, actionsResource);
			var sequence = resource as object[];
			if (sequence != null)
				return new SequenceAction(BuildActions(sequence, destObject, actionsResource));
			var parallel = resource as ParallelActionResource;
			if (parallel != null)
				return new ParallelAction(BuildActions(parallel.Actions, destObject, actionsResource));
			var repeat = resource as RepeatActionResource;
			if (repeat != null)
				return new RepeatAction(BuildAction(repeat.Action, destObject, actionsResource), (uint)repeat.Iterations);
			var empty = resource as EmptyActionResource;
			if (empty != null)
				return new EmptyAction().WithDuration(empty.Duration);
			var interpolation = resource as InterpolateActionResource;
			if (interpolation != null)
				return Generic(interpolate, interpolation.PropertyName, destObject, interpolation);
			var value = resource as DiscreteActionResource;
			if (value != null)
				return Generic(discrete, value.PropertyName, destObject, value);
			var method = resource as MethodActionResource;
			if (method != null)
				return BuildMethod(method, destObject);
			var post = resource as PostStateMachineEventResource;
			if (post != null)
				return BuildPost(post, destObject);
			throw new ArgumentException("no action can be built of " + (resource == null ? "null" : resource.GetType().Name));
		}

		private List<AbstractIntervalAction> BuildActions(object[] resources, GameComponent destObject, ActionsResource actionsResource)
		{
			var actions = new List<AbstractIntervalAction>(resources.Length);
			foreach (var r in resources)
				actions.Add(BuildAction(r, destObject, actionsResource));
			return actions;
		}

		private static AbstractIntervalAction Generic(MethodInfo method, string property, GameComponent destObject, object resource)
		{
			var holder = destObject.PropertyMap.GetPropertyHolder(property);
			if (holder == null)
				throw new ArgumentException(destObject.GetType().Name + " has no property \"" + property + "\"");
			try
			{
				return (AbstractIntervalAction)method.MakeGenericMethod(holder.PropertyType.Type).Invoke(null, new[] { resource, holder, destObject });
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		private static AbstractIntervalAction Interpolate<T>(InterpolateActionResource resource, PropertyHolder holder, GameComponent destObject)
			where T : IEquatable<T>
		{
			var frames = resource.Frames;
			if (frames == null || frames.Length == 0)
				throw new ArgumentException("an interpolation of \"" + resource.PropertyName + "\" without frames");
			var setter = Setter<T>(holder, destObject, resource.Operation);
			var segments = new List<AbstractIntervalAction>(frames.Length);
			float time = 0;
			for (int i = 0; i < frames.Length; i++)
			{
				// The first segment holds the first value until its time; each next one leads there.
				var from = frames[i == 0 ? 0 : i - 1];
				var to = frames[i];
				var segment = new InterpolateAction<T>().WithParameters(to.Time - time,
					ResourceConverter.Convert<T>(from.value), ResourceConverter.Convert<T>(to.value), Curve<T>(from, to));
				if (from.TimeFunction != TimeFunctionType.Linear)
					segment.WithTimeFunction(Easing(from));
				segment.ValueChange += setter.Item2;
				segments.Add(segment);
				time = to.Time;
			}
			var action = new SequenceAction(segments);
			action.Beginning += setter.Item1;
			return action;
		}

		private static AbstractIntervalAction Discrete<T>(DiscreteActionResource resource, PropertyHolder holder, GameComponent destObject)
			where T : IEquatable<T>
		{
			var setter = Setter<T>(holder, destObject, resource.Operation);
			var action = new DiscreteAction<T>().WithParameters(resource.Duration, ResourceConverter.Convert<T>(resource.value));
			action.Beginning += setter.Item1;
			action.ValueChange += setter.Item2;
			return action;
		}

		/// <summary>
		/// What takes the property's value when the action begins, and what sets a value with the
		/// operation applied to it.
		/// </summary>
		private static Tuple<Action, Action<T>> Setter<T>(PropertyHolder holder, GameComponent destObject, Operation operation)
		{
			T initial = default(T);
			Action begin = () => {
				if (operation != Operation.Set)
					initial = (T)holder.GetObject(destObject);
			};
			Action<T> set = v => holder.SetObject(destObject, operation == Operation.Set ? v : Apply(operation, initial, v));
			return Tuple.Create(begin, set);
		}

		private static T Apply<T>(Operation operation, T initial, T value)
		{
			object a = initial, b = value;
			bool add = operation == Operation.Add;
			if (a is float)
				return (T)(object)(add ? (float)a + (float)b : (float)a * (float)b);
			if (a is int)
				return (T)(object)(add ? (int)a + (int)b : (int)a * (int)b);
			if (a is Vector2D)
				return (T)(object)(add ? (Vector2D)a + (Vector2D)b : (Vector2D)a * (Vector2D)b);
			if (a is Color && !add)
				return (T)(object)((Color)a * (Color)b);
			throw new NotSupportedException(operation + " of " + typeof(T).Name + " values");
		}

		private static Func<T, T, float, T> Curve<T>(ActionFrameResource from, ActionFrameResource to)
		{
			var lerp = Lerp<T>();
			switch (from.Method)
			{
				case InterpolationMethod.Linear:
					return lerp;
				case InterpolationMethod.None:
					return (a, b, t) => t < 1f ? a : b;
				case InterpolationMethod.Bezier:
					// De Casteljau's construction, the control points defaulting to the ends.
					T c1 = from.NextControlPoint != null ? ResourceConverter.Convert<T>(from.NextControlPoint) : ResourceConverter.Convert<T>(from.value);
					T c2 = to.PreviousControlPoint != null ? ResourceConverter.Convert<T>(to.PreviousControlPoint) : ResourceConverter.Convert<T>(to.value);
					return (a, b, t) => {
						T ab = lerp(a, c1, t), bc = lerp(c1, c2, t), cd = lerp(c2, b, t);
						return lerp(lerp(ab, bc, t), lerp(bc, cd, t), t);
					};
				default:
					throw new NotSupportedException(from.Method + " interpolation");
			}
		}

		private static Func<T, T, float, T> Lerp<T>()
		{
			object lerp;
			if (typeof(T) == typeof(float))
				lerp = (Func<float, float, float, float>)((a, b, t) => a + (b - a) * t);
			else if (typeof(T) == typeof(int))
				lerp = (Func<int, int, float, int>)((a, b, t) => (int)Math.Round(a + (b - a) * t));
			else if (typeof(T) == typeof(Vector2D))
				lerp = (Func<Vector2D, Vector2D, float, Vector2D>)Vector2D.LinearInterpolation;
			else if (typeof(T) == typeof(Color))
				lerp = (Func<Color, Color, float, Color>)Color.LinearInterpolation;
			else if (typeof(T) == typeof(Size))
				lerp = (Func<Size, Size, float, Size>)((a, b, t) => new Size(
					(int)Math.Round(a.Width + (b.Width - a.Width) * t), (int)Math.Round(a.Height + (b.Height - a.Height) * t)));
			else
				lerp = (Func<T, T, float, T>)((a, b, t) => t < 1f ? a : b);
			return (Func<T, T, float, T>)lerp;
		}

		/// <summary>
		/// The easing a frame leads to the next with; cubic Bezier takes x1, y1, x2, y2 as CSS's
		/// cubic-bezier() does.
		/// </summary>
		private static Func<float, float, float, float> Easing(ActionFrameResource frame)
		{
			if (frame.TimeFunction != TimeFunctionType.CubicBezier)
				throw new NotSupportedException(frame.TimeFunction + " time function");
			var p = frame.TimeFunctionParameters;
			if (p == null || p.Length != 4)
				throw new ArgumentException("a cubic Bezier time function takes 4 parameters");
			float x1 = (float)p[0], y1 = (float)p[1], x2 = (float)p[2], y2 = (float)p[3];
			Func<float, float, float, float> bezier = (s, c1, c2) => 3 * (1 - s) * (1 - s) * s * c1 + 3 * (1 - s) * s * s * c2 + s * s * s;
			return (time, start, dx) => {
				// x grows with s, so halving finds the s at which x is the time.
				float low = 0, high = 1, s = time;
				for (int i = 0; i < 24; i++)
				{
					s = (low + high) / 2;
					if (bezier(s, x1, x2) < time)
						low = s;
					else
						high = s;
				}
				return start + dx * bezier(s, y1, y2);
			};
		}

		private static AbstractIntervalAction BuildMethod(MethodActionResource resource, GameComponent destObject)
		{
			if (resource.Parameters != null && resource.Parameters.Length > 0)
				throw new NotSupportedException("methods with parameters");
			var method = destObject.MethodMap.GetMethod(resource.MethodName);
			if (method == null)
				throw new ArgumentException(destObject.GetType().Name + " has no method \"" + resource.MethodName + "\"");
			return new FuncAction(() => method(destObject), resource.DoMethodOnEnd);
		}

		/// <summary>
		/// The event goes to the component itself, or to the object of the target id in the scene
		/// the component is in.
		/// </summary>
		private static AbstractIntervalAction BuildPost(PostStateMachineEventResource resource, GameComponent destObject)
		{
			var eventId = FastString.Make(resource.EventId);
			var so = destObject as SceneObject;
			if (so == null)
				throw new ArgumentException("only scene objects post state machine events");
			return new FuncAction(() => {
				var target = so;
				if (!string.IsNullOrEmpty(resource.TargetObjectId))
				{
					var root = so;
					while (root.SceneParent != null)
						root = root.SceneParent;
					target = root.FindById(FastString.Make(resource.TargetObjectId));
				}
				if (target != null)
					target.PostStateMachineEvent(eventId);
			});
		}
	}
}
