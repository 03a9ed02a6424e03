// Stand-in for FirebaseDatabase.net 3.x (namespace Firebase.Database.Streaming), written for this
// program: only the members it calls. Instead of a server stream, a listener polls the stand-in
// database file a few times a second.
using Firebase.Database.Query;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Firebase.Database.Streaming
{
    public enum FirebaseEventType
    {
        InsertOrUpdate,
        Delete
    }

    public class FirebaseEvent<T> : FirebaseObject<T>
    {
        public FirebaseEvent(string key, T obj, FirebaseEventType eventType)
            : base(key, obj)
        {
            EventType = eventType;
        }

        public FirebaseEventType EventType { get; }
    }

    internal class FirebaseObservable<T> : IObservable<FirebaseEvent<T>>
    {
        private const int PollMilliseconds = 200;

        private readonly FirebaseQuery query;
        private readonly EventHandler<ContinueExceptionEventArgs<FirebaseException>> exceptionHandler;

        internal FirebaseObservable(FirebaseQuery query, EventHandler<ContinueExceptionEventArgs<FirebaseException>> exceptionHandler)
        {
            this.query = query;
            this.exceptionHandler = exceptionHandler;
        }

        public IDisposable Subscribe(IObserver<FirebaseEvent<T>> observer)
        {
            Subscription subscription = new Subscription();
            Thread thread = new Thread(() => Listen(observer, subscription))
            {
                IsBackground = true,
                Name = "Firebase stand-in listener"
            };
            thread.Start();
            return subscription;
        }

        /// <summary>
        /// Compares the children's JSON with the last poll's. Errors (a busy lock, a child that is
        /// not a T, a throwing observer) go to the exception handler and listening goes on.
        /// </summary>
        private void Listen(IObserver<FirebaseEvent<T>> observer, Subscription subscription)
        {
            Dictionary<string, string> seen = new Dictionary<string, string>();
            do
            {
                List<JProperty> children;
                try
                {
                    children = (query.Fetch() as JObject)?.Properties().ToList() ?? new List<JProperty>();
                }
                catch (Exception ex)
                {
                    Report(ex);
                    continue;
                }

                foreach (JProperty child in children)
                {
                    string json = child.Value.ToString(Formatting.None);
                    if (seen.TryGetValue(child.Name, out string before) && before == json)
                    {
                        continue;
                    }
                    seen[child.Name] = json;
                    Send(observer, subscription, () => new FirebaseEvent<T>(child.Name, child.Value.ToObject<T>(), FirebaseEventType.InsertOrUpdate));
                }

                HashSet<string> present = new HashSet<string>(children.Select(c => c.Name));
                foreach (string key in seen.Keys.Where(k => !present.Contains(k)).ToList())
                {
                    seen.Remove(key);
                    Send(observer, subscription, () => new FirebaseEvent<T>(key, default(T), FirebaseEventType.Delete));
                }
            }
            while (!subscription.Stopped.Wait(PollMilliseconds));
        }

        private void Send(IObserver<FirebaseEvent<T>> observer, Subscription subscription, Func<FirebaseEvent<T>> makeEvent)
        {
            if (subscription.Stopped.IsSet)
            {
                return;
            }
            try
            {
                observer.OnNext(makeEvent());
            }
            catch (Exception ex)
            {
                Report(ex);
            }
        }

        private void Report(Exception ex)
        {
            try
            {
                exceptionHandler?.Invoke(this, new ContinueExceptionEventArgs<FirebaseException>(ex as FirebaseException ?? new FirebaseException(ex.Message, ex)));
            }
            catch (Exception)
            {
                // The listener thread must outlive a failing handler.
            }
        }

        private class Subscription : IDisposable
        {
            internal readonly ManualResetEventSlim Stopped = new ManualResetEventSlim(false);

            /// <summary>
            /// Does not wait for the listener, which may be waiting on the caller's UI thread.
            /// </summary>
            public void Dispose()
            {
                Stopped.Set();
            }
        }
    }
}
