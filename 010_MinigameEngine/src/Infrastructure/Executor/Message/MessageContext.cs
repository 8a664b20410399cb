/*
 * Resolves expressions holding one {name} placeholder against properties of a round message. Eval
 * returns an expression without a placeholder unchanged. Otherwise it reads the named property and
 * either hands back the converted value, when the whole expression is the placeholder, or
 * substitutes it into the surrounding text. Enumerable values are converted item by item. The
 * EvalAs methods turn that result into a string or a sequence.
 */
namespace MinigameEngine.Infrastructure.Executor.Message
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    using MinigameEngine.Infrastructure.Executor.Extensions;
    using MinigameEngine.Infrastructure.Messaging;

    ///<summary>Provides access to fields of round messages using string expressions.</summary>
    public class MessageContext
    {
        public readonly IRoundMessage Message;

        public MessageContext(IRoundMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            Message = message;
        }

        /// <summary>
        /// toString defaults to identity, only the first placeholder is resolved, and a missing or
        /// null property throws MissingParameterException.
        /// </summary>
        public object Eval(string expression, Func<object, object> toString = null)
        {
            if (string.IsNullOrEmpty(expression) || !expression.ContainsCurlyBraces())
            {
                return expression;
            }

            if (toString == null)
            {
                toString = x => x;
            }

            var paramName = expression.GetStringBetweenCurlyBraces();
            var paramNameWithCurlyBraces = paramName.WrappedWithCurlyBraces();
            var value = Message.GetPropertyValue(paramName);
            if (value == null)
            {
                throw new MissingParameterException(paramName);
            }

            Func<object, object> itemToString;
            if (expression.JustParameterInCurlyBraces())
            {
                itemToString = toString;
            }
            else
            {
                // E.g. "Level {lvl}" with lvl 3 gives "Level 3", and for a collection each item
                // gets its own substituted string.
                itemToString = x => expression.Replace(paramNameWithCurlyBraces, toString(x).ToString());
            }

            {
                // request data item
                var dataType = value.GetType();
                // Primitives, strings and decimals are single values. Other enumerables are mapped
                // lazily through Select, so toString runs only when enumerated, and other objects
                // are returned without conversion.
                if (dataType.GetTypeInfo().IsPrimitive || dataType == typeof(string) || dataType == typeof(decimal))
                {
                    return itemToString(value);
                }

                var collection = value as IEnumerable;
                return collection?.Cast<object>().Select(itemToString) ?? value;
            }
        }

        public IEnumerable EvalAsEnumerable(string expression, Func<object, object> format = null)
        {
            var evaluated = Eval(expression, format);
            var collection = evaluated as IEnumerable;
            // Strings are excluded because they are enumerable as chars, and any single value is
            // wrapped in a one-item array.
            if (collection != null && evaluated.GetType() != typeof(string))
            {
                return collection;
            }

            return new[] { evaluated };
        }

        public string EvalAsString(string expression, Func<object, object> format = null)
        {
            return Eval(expression, format).ToString();
        }

        /// <summary>
        /// Cast&lt;T&gt; throws InvalidCastException during enumeration when an item is not a T.
        /// </summary>
        public IEnumerable<T> EvalAsEnumerable<T>(string expression, Func<object, object> format = null)
        {
            return EvalAsEnumerable(expression, format).Cast<T>();
        }
    }
}
