// Stand-in for FirebaseDatabase.net 3.x (namespace Firebase.Database.Query), written for this
// program: only the members it calls. Queries run against Firebase.StandIn.StandInServer with the
// Realtime Database's ordering and filters.
using Firebase.Database.Streaming;
using Firebase.StandIn;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Firebase.Database.Query
{
    public abstract class FirebaseQuery
    {
        internal string[] path;
        // "$key", a child path, or null (by key).
        internal string orderBy;
        internal JToken startAt;
        internal JToken endAt;
        internal JToken equalTo;
        internal int limitToFirst;
        internal int limitToLast;

        internal FirebaseQuery(FirebaseClient client, string[] path)
        {
            Client = client;
            this.path = path;
        }

        internal FirebaseQuery(FirebaseQuery parent)
        {
            Client = parent.Client;
            path = parent.path;
            orderBy = parent.orderBy;
            startAt = parent.startAt;
            endAt = parent.endAt;
            equalTo = parent.equalTo;
            limitToFirst = parent.limitToFirst;
            limitToLast = parent.limitToLast;
        }

        public FirebaseClient Client { get; }

        /// <summary>
        /// The node's children in the query's order, after its filters and limits; empty when the
        /// node is missing or holds no children.
        /// </summary>
        public Task<IReadOnlyCollection<FirebaseObject<T>>> OnceAsync<T>()
        {
            return Task.Run(() =>
            {
                List<FirebaseObject<T>> result = new List<FirebaseObject<T>>();
                if (Fetch() is JObject children)
                {
                    foreach (JProperty child in children.Properties())
                    {
                        result.Add(new FirebaseObject<T>(child.Name, child.Value.ToObject<T>()));
                    }
                }
                return (IReadOnlyCollection<FirebaseObject<T>>)result.AsReadOnly();
            });
        }

        /// <summary>
        /// The node as a T, or default(T) when it is missing.
        /// </summary>
        public Task<T> OnceSingleAsync<T>()
        {
            return Task.Run(() =>
            {
                JToken node = Fetch();
                return node == null ? default(T) : node.ToObject<T>();
            });
        }

        /// <summary>
        /// Events for the node's children: one InsertOrUpdate per child at subscription, then one
        /// per child added or changed and a Delete per child removed, by any copy of the program,
        /// until the subscription is disposed. elementRoot is accepted and not used.
        /// </summary>
        public IObservable<FirebaseEvent<T>> AsObservable<T>(EventHandler<ContinueExceptionEventArgs<FirebaseException>> exceptionHandler = null, string elementRoot = "")
        {
            return new FirebaseObservable<T>(this, exceptionHandler);
        }

        /// <summary>
        /// Reads the node; an object comes back as a new object holding the chosen children in
        /// order, anything else as it is (null when missing).
        /// </summary>
        internal JToken Fetch()
        {
            JToken node = StandInServer.Read(path);
            JObject children = node as JObject;
            if (children == null)
            {
                return node;
            }

            List<JProperty> list = children.Properties().ToList();
            list.Sort((a, b) =>
            {
                // Only "$key" is treated as a special ordering here; "$value" or "$priority" would
                // be read as a child of that name, which is missing, so every child would tie and
                // fall back to key order. The Realtime Database orders those by the child's own
                // value or priority.
                int compare = orderBy == null || orderBy == "$key" ? 0 : CompareValues(OrderedValue(a), OrderedValue(b));
                return compare != 0 ? compare : CompareKeys(a.Name, b.Name);
            });
            if (startAt != null)
            {
                list = list.Where(p => CompareWith(p, startAt) >= 0).ToList();
            }
            if (endAt != null)
            {
                list = list.Where(p => CompareWith(p, endAt) <= 0).ToList();
            }
            if (equalTo != null)
            {
                list = list.Where(p => CompareWith(p, equalTo) == 0).ToList();
            }
            if (limitToFirst > 0)
            {
                list = list.Take(limitToFirst).ToList();
            }
            if (limitToLast > 0)
            {
                list = list.Skip(Math.Max(0, list.Count - limitToLast)).ToList();
            }
            return new JObject(list);
        }

        private JToken OrderedValue(JProperty child)
        {
            JToken value = child.Value;
            foreach (string name in orderBy.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                value = (value as JObject)?[name];
            }
            return value;
        }

        private int CompareWith(JProperty child, JToken bound)
        {
            if (orderBy == null || orderBy == "$key")
            {
                return CompareKeys(child.Name, (string)bound);
            }
            return CompareValues(OrderedValue(child), bound);
        }

        /// <summary>
        /// Missing values first, then false, true, numbers ascending, strings, objects.
        /// </summary>
        private static int CompareValues(JToken a, JToken b)
        {
            int rank = Rank(a).CompareTo(Rank(b));
            if (rank != 0)
            {
                return rank;
            }
            switch (Rank(a))
            {
                case 3:
                    return ((double)a).CompareTo((double)b);
                case 4:
                    return string.CompareOrdinal((string)a, (string)b);
                default:
                    return 0;
            }
        }

        private static int Rank(JToken value)
        {
            switch (value?.Type ?? JTokenType.Null)
            {
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return 0;
                case JTokenType.Boolean:
                    return (bool)value ? 2 : 1;
                case JTokenType.Integer:
                case JTokenType.Float:
                    return 3;
                case JTokenType.String:
                    return 4;
                default:
                    return 5;
            }
        }

        /// <summary>
        /// Keys that are 32-bit integers first, by value, then the others as strings.
        /// </summary>
        private static int CompareKeys(string a, string b)
        {
            bool aIsInt = IsIntegerKey(a, out int aValue);
            bool bIsInt = IsIntegerKey(b, out int bValue);
            if (aIsInt && bIsInt)
            {
                return aValue.CompareTo(bValue);
            }
            if (aIsInt != bIsInt)
            {
                return aIsInt ? -1 : 1;
            }
            return string.CompareOrdinal(a, b);
        }

        private static bool IsIntegerKey(string key, out int value)
        {
            return int.TryParse(key, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value)
                && value.ToString(CultureInfo.InvariantCulture) == key;
        }
    }

    public class ChildQuery : FirebaseQuery
    {
        internal ChildQuery(FirebaseClient client, string[] parentPath, string name)
            : base(client, parentPath.Concat((name ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)).ToArray())
        {
        }
    }

    public abstract class ParameterQuery : FirebaseQuery
    {
        internal ParameterQuery(FirebaseQuery parent)
            : base(parent)
        {
        }
    }

    public class OrderQuery : ParameterQuery
    {
        internal OrderQuery(ChildQuery parent, string propertyName)
            : base(parent)
        {
            orderBy = propertyName;
        }
    }

    public class FilterQuery : ParameterQuery
    {
        internal FilterQuery(ParameterQuery parent, Action<FilterQuery> set)
            : base(parent)
        {
            set(this);
        }
    }

    public static class QueryExtensions
    {
        public static ChildQuery Child(this ChildQuery node, string path)
        {
            return new ChildQuery(node.Client, node.path, path);
        }

        public static OrderQuery OrderBy(this ChildQuery child, string propertyName)
        {
            return new OrderQuery(child, propertyName);
        }

        public static OrderQuery OrderByKey(this ChildQuery child)
        {
            return new OrderQuery(child, "$key");
        }

        /// <summary>
        /// This stub offers only a string StartAt, a numeric EndAt and a string EqualTo. The
        /// library has both string and numeric overloads of each.
        /// </summary>
        public static FilterQuery StartAt(this ParameterQuery query, string value)
        {
            return new FilterQuery(query, q => q.startAt = value);
        }

        public static FilterQuery EndAt(this ParameterQuery query, double value)
        {
            return new FilterQuery(query, q => q.endAt = value);
        }

        public static FilterQuery EqualTo(this ParameterQuery query, string value)
        {
            return new FilterQuery(query, q => q.equalTo = value);
        }

        public static FilterQuery LimitToFirst(this ParameterQuery query, int count)
        {
            return new FilterQuery(query, q => q.limitToFirst = count);
        }

        public static FilterQuery LimitToLast(this ParameterQuery query, int count)
        {
            return new FilterQuery(query, q => q.limitToLast = count);
        }

        /// <summary>
        /// Replaces the node with obj serialised by Newtonsoft.Json; null deletes it.
        /// </summary>
        public static Task PutAsync<T>(this FirebaseQuery query, T obj)
        {
            return Task.Run(() => StandInServer.Write(query.path, obj == null ? null : JToken.FromObject(obj)));
        }

        public static Task DeleteAsync(this FirebaseQuery query)
        {
            return Task.Run(() => StandInServer.Write(query.path, null));
        }
    }
}
