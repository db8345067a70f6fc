// Stand-in for StrangeIoC, which can't be had here: the Inject attribute, the event dispatcher,
// views and mediators, and a context that binds singletons and mediates each view as it wakes.
// Only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.mediation.impl;

[AttributeUsage(AttributeTargets.Property)]
public class InjectAttribute : Attribute { }

namespace strange.extensions.dispatcher.eventdispatcher.api
{
    public delegate void EventCallback(IEvent payload);
    public delegate void EmptyCallback();

    public interface IEvent
    {
        object type { get; set; }
        object data { get; set; }
    }

    public interface IEventDispatcher
    {
        void AddListener(object evt, EventCallback callback);
        void AddListener(object evt, EmptyCallback callback);
        void Dispatch(object eventType);
        void Dispatch(object eventType, object data);
    }
}

namespace strange.extensions.dispatcher.eventdispatcher.impl
{
    public class TmEvent : IEvent
    {
        public object type { get; set; }
        public object data { get; set; }
    }

    // Calls each listener of the event, in the order they were added.
    public class EventDispatcher : IEventDispatcher
    {
        readonly List<KeyValuePair<object, EventCallback>> listeners = new List<KeyValuePair<object, EventCallback>>();

        public void AddListener(object evt, EventCallback callback) { listeners.Add(new KeyValuePair<object, EventCallback>(evt, callback)); }
        public void AddListener(object evt, EmptyCallback callback) { AddListener(evt, payload => callback()); }
        public void Dispatch(object eventType) { Dispatch(eventType, null); }

        public void Dispatch(object eventType, object data)
        {
            foreach (KeyValuePair<object, EventCallback> l in listeners.ToArray())
                if (l.Key.Equals(eventType)) l.Value(new TmEvent { type = eventType, data = data });
        }
    }
}

namespace strange.extensions.mediation.impl
{
    // On Awake, the ContextView among its parents mediates it.
    public class View : MonoBehaviour
    {
        protected virtual void Awake()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.GetComponent<ContextView>() is ContextView root)
                {
                    root.context.Mediate(this);
                    return;
                }
        }
    }

    public class Mediator : MonoBehaviour
    {
        public virtual void OnRegister() { }
    }

    public class EventMediator : Mediator
    {
        [Inject]
        public IEventDispatcher dispatcher { get; set; }
    }
}

namespace strange.extensions.context.impl
{
    public class ContextView : MonoBehaviour
    {
        public MVCSContext context;
    }

    public class Binder
    {
        public readonly Dictionary<Type, object> bindings = new Dictionary<Type, object>();
        public Binding Bind<T>() { return new Binding { binder = this, key = typeof(T) }; }
    }

    public class Binding
    {
        public Binder binder;
        public Type key;
        public void ToSingleton() { binder.bindings[key] = Activator.CreateInstance(key); }
        public void To<T>() { binder.bindings[key] = typeof(T); }
    }

    public class MVCSContext
    {
        public IEventDispatcher dispatcher = new EventDispatcher();
        public Binder injectionBinder = new Binder();
        public Binder mediationBinder = new Binder();

        public MVCSContext(MonoBehaviour view) { mapBindings(); }

        protected virtual void mapBindings() { }

        // Adds the bound mediator to the view's object, injects both, and registers the mediator.
        public void Mediate(View view)
        {
            Inject(view, view);
            Mediator mediator = (Mediator)view.gameObject.AddComponent((Type)mediationBinder.bindings[view.GetType()]);
            Inject(mediator, view);
            mediator.OnRegister();
        }

        // A view gets a dispatcher of its own; a mediator gets the context's, its view, or a singleton.
        void Inject(object target, View view)
        {
            foreach (PropertyInfo p in target.GetType().GetProperties())
                if (p.IsDefined(typeof(InjectAttribute)))
                    p.SetValue(target, p.PropertyType == typeof(IEventDispatcher) ? (target == view ? new EventDispatcher() : dispatcher)
                        : p.PropertyType.IsInstanceOfType(view) ? view : injectionBinder.bindings[p.PropertyType]);
        }
    }
}
