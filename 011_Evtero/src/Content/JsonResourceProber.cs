using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Evtero.ContentV2;
using Evtero.Graphics;
using Evtero.JSON;
using Evtero.SceneV2.Resource;

namespace Evtero.Content
{
    /// <summary>
    /// Reads a JSON content file and tells by its top-level keys what it holds, giving itself as
    /// the provider of that kind:
    /// - sprite frames, TexturePacker's JSON: "frames" (by name or in a list, each with "frame"
    ///   x/y/w/h, "spriteSourceSize" x/y and "sourceSize" w/h) and "meta" with the "image";
    /// - a scene: "objects", named objects, each a JSON object whose "type" says what it is:
    ///   "blend", "stencil" and "textureParameters" are GPU states, "effects" an effect list
    ///   ("effects": [{"type": name}]), any other type a scene object, with "template",
    ///   "animation" (an actions file), "stateMachine" (a state machine file), "properties"
    ///   (by property name, "Id" among them), "children", "gpuStates" (names in the scene or the
    ///   objects themselves), "effect" (a name or an effect list) and "producers";
    /// - actions: "actions", named actions; an action is a name of another, a list (run one after
    ///   another), or an object with a "type": "interpolate" (a "property", its "frames" and the
    ///   "operation"), "discrete", "method", "empty", "parallel" (its "actions"), "repeat"
    ///   ("iterations" of its "action") or "postEvent";
    /// - a state machine: "states", child states by id (a state with "type": "final" is final,
    ///   others have "states", "initialState", "childMode" and "transitions" in turn), with
    ///   "transitions" (with an "event" id or a .NET event named by "action"), "repostTargets"
    ///   and "repostToChild";
    /// - a polyline sheet: "lines", each with its "points" ("point" x/y and "color" r/g/b/a).
    /// Files of the first scene format (scenes, animations, effects) are not read.
    /// </summary>
    public class JsonResourceProber : IResourceProber, ISpriteFramesProvider, ISceneProvider, IActionsProvider,
        IStateMachineProvider, IPolylineSheetProvider
    {
        private readonly Dictionary<string, object> _root;

        public JsonResourceProber(Stream stream)
        {
            using (var reader = new StreamReader(stream, Encoding.UTF8, true, 4096, true))
                _root = new JSONReader().Read(reader) as Dictionary<string, object>;
        }

        /// <summary>
        /// Whether the stream starts (after a byte order mark and white space) a JSON object.
        /// </summary>
        public static bool IsCompatible(Stream stream)
        {
            int b = stream.ReadByte();
            if (b == 0xEF && stream.ReadByte() == 0xBB && stream.ReadByte() == 0xBF)
                b = stream.ReadByte();
            while (b == ' ' || b == '\t' || b == '\r' || b == '\n')
                b = stream.ReadByte();
            return b == '{';
        }

        /// <summary>
        /// This prober when the file holds the kind T provides, else null.
        /// </summary>
        public T GetResourceProvider<T>() where T : class
        {
            if (_root == null)
                return null;
            bool holds;
            if (typeof(T) == typeof(ISpriteFramesProvider))
                holds = _root.ContainsKey("frames") && _root.ContainsKey("meta");
            else if (typeof(T) == typeof(ISceneProvider))
                holds = _root.ContainsKey("objects");
            else if (typeof(T) == typeof(IActionsProvider))
                holds = _root.ContainsKey("actions");
            else if (typeof(T) == typeof(IStateMachineProvider))
                holds = _root.ContainsKey("states");
            else if (typeof(T) == typeof(IPolylineSheetProvider))
                holds = _root.ContainsKey("lines");
            else
                holds = false;
            return holds ? this as T : null;
        }

        public string TextureName
        {
            get { return JSONDeserializer.Deserialize<SpriteFramesDescription>(_root).TextureName; }
        }

        public SpriteFrame[] GetSpriteFrames()
        {
            var description = JSONDeserializer.Deserialize<SpriteFramesDescription>(_root);
            var frames = new SpriteFrame[description.SpriteFrames.Length];
            for (int i = 0; i < frames.Length; i++)
            {
                var d = description.SpriteFrames[i];
                var r = d.SourceRectangle;
                frames[i] = new SpriteFrame(new Rectangle(r.X, r.Y, r.Width, r.Height), new Point(d.Offset.X, d.Offset.Y),
                    d.Dimension.Width, d.Dimension.Height);
            }
            return frames;
        }

        public SceneResource GetSceneResource()
        {
            var scene = new SceneResource();
            foreach (var pair in Section(_root, "objects"))
                scene.Objects[FastString.Make(pair.Key)] = ReadSceneEntry(Object(pair.Value, pair.Key));
            return scene;
        }

        public ActionsResource GetActionsResource()
        {
            var actions = new ActionsResource();
            foreach (var pair in Section(_root, "actions"))
                actions.Actions[FastString.Make(pair.Key)] = ReadAction(pair.Value);
            return actions;
        }

        public StateMachineResource GetStateMachineResource()
        {
            var machine = new StateMachineResource();
            FillState(machine, _root);
            return machine;
        }

        public PolylineSheet GetPolylineSheet()
        {
            var description = JSONDeserializer.Deserialize<PolylineSheetDescription>(_root);
            var lines = new PolylineData[description.Lines.Length];
            for (int i = 0; i < lines.Length; i++)
            {
                lines[i] = new PolylineData();
                foreach (var item in description.Lines[i].Points)
                {
                    var point = new Vector2D(item.Point.X, item.Point.Y);
                    lines[i].Add(new PolylineDataItem(point, item.Color != null ? item.Color.ToColor() : Color.White));
                }
            }
            return new PolylineSheet(lines);
        }

        private static Dictionary<string, object> Section(Dictionary<string, object> json, string key)
        {
            object value;
            json.TryGetValue(key, out value);
            return value == null ? new Dictionary<string, object>() : Object(value, key);
        }

        private static Dictionary<string, object> Object(object json, string name)
        {
            var result = json as Dictionary<string, object>;
            if (result == null)
                throw new FormatException("JSON: \"" + name + "\" must be an object");
            return result;
        }

        private static List<object> List(Dictionary<string, object> json, string key)
        {
            object value;
            json.TryGetValue(key, out value);
            if (value != null && !(value is List<object>))
                throw new FormatException("JSON: \"" + key + "\" must be a list");
            return value as List<object>;
        }

        private static string TypeOf(Dictionary<string, object> json)
        {
            object type;
            json.TryGetValue("type", out type);
            return type as string;
        }

        private static T Fill<T>(T target, Dictionary<string, object> json)
        {
            JSONDeserializer.Populate(target, json);
            return target;
        }

        private static object ReadSceneEntry(Dictionary<string, object> json)
        {
            switch (TypeOf(json))
            {
                case "blend": return Fill(new BlendEffectResource(), json);
                case "stencil": return Fill(new StencilEffectResource(), json);
                case "textureParameters": return Fill(new TextureParameterResource(), json);
                case "effects": return ReadEffects(json);
                default: return ReadSceneObject(json);
            }
        }

        private static SceneObjectResource ReadSceneObject(Dictionary<string, object> json)
        {
            var sor = Fill(new SceneObjectResource(), json);
            object value;
            if (json.TryGetValue("properties", out value) && value != null)
                sor.Properties = Object(value, "properties");
            var children = List(json, "children");
            if (children != null)
            {
                sor.Children = new object[children.Count];
                for (int i = 0; i < children.Count; i++)
                    sor.Children[i] = children[i] is string ? children[i] : ReadSceneObject(Object(children[i], "children"));
            }
            var states = List(json, "gpuStates");
            if (states != null)
            {
                sor.GpuStates = new object[states.Count];
                for (int i = 0; i < states.Count; i++)
                    sor.GpuStates[i] = states[i] is string ? states[i] : ReadSceneEntry(Object(states[i], "gpuStates"));
            }
            if (json.TryGetValue("effect", out value) && value != null)
                sor.Effect = value is string ? value : ReadEffects(Object(value, "effect"));
            return sor;
        }

        private static EffectsResource ReadEffects(Dictionary<string, object> json)
        {
            var effects = new EffectsResource();
            var list = List(json, "effects");
            if (list != null)
            {
                foreach (var item in list)
                    effects.Effects.Add(Fill(new EffectResource(), Object(item, "effects")));
            }
            return effects;
        }

        private static object ReadAction(object json)
        {
            if (json is string)
                return json;
            var list = json as List<object>;
            if (list != null)
                return ReadActions(list);
            var action = Object(json, "action");
            switch (TypeOf(action))
            {
                case "interpolate": return Fill(new InterpolateActionResource(), action);
                case "discrete": return Fill(new DiscreteActionResource(), action);
                case "method": return Fill(new MethodActionResource(), action);
                case "empty": return Fill(new EmptyActionResource(), action);
                case "postEvent": return Fill(new PostStateMachineEventResource(), action);
                case "parallel":
                    return new ParallelActionResource { Actions = ReadActions(List(action, "actions") ?? new List<object>()) };
                case "repeat":
                    var repeat = Fill(new RepeatActionResource(), action);
                    object inner;
                    action.TryGetValue("action", out inner);
                    repeat.Action = ReadAction(inner);
                    return repeat;
                default:
                    throw new FormatException("JSON: unknown action type \"" + TypeOf(action) + "\"");
            }
        }

        private static object[] ReadActions(List<object> list)
        {
            var actions = new object[list.Count];
            for (int i = 0; i < actions.Length; i++)
                actions[i] = ReadAction(list[i]);
            return actions;
        }

        private static void FillState(StateResource state, Dictionary<string, object> json)
        {
            Fill(state, json);
            foreach (var pair in Section(json, "states"))
            {
                var child = Object(pair.Value, pair.Key);
                AbstractStateResource resource;
                if (TypeOf(child) == "final")
                {
                    resource = Fill(new FinalStateResource(), child);
                }
                else
                {
                    var inner = new StateResource();
                    FillState(inner, child);
                    resource = inner;
                }
                state.States[FastString.Make(pair.Key)] = resource;
            }
            var transitions = List(json, "transitions");
            if (transitions != null)
            {
                foreach (var item in transitions)
                {
                    var t = Object(item, "transitions");
                    if (t.ContainsKey("event"))
                        state.Transitions.Add(Fill(new IdEventTransitionResource(), t));
                    else if (t.ContainsKey("action"))
                        state.Transitions.Add(Fill(new ActionTransitionResource(), t));
                    else
                        throw new FormatException("JSON: a transition needs an \"event\" or an \"action\"");
                }
            }
        }
    }
}
