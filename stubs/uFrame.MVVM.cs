// Stand-in for the uFrame MVVM framework, which runs inside Unity and no registry serves: view
// models, their properties, collections and command signals (over System.Reactive).
namespace uFrame.MVVM
{
    using System;
    using System.Collections.Generic;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;

    /// <summary>
    /// Base of every view model: stores the aggregator and binds its properties on creation.
    /// </summary>
    public class ViewModel
    {
        public ViewModel(IEventAggregator aggregator)
        {
            this.Aggregator = aggregator;
            this.Bind();
        }

        public IEventAggregator Aggregator { get; private set; }

        public virtual void Bind()
        {
        }

        public virtual void Read(ISerializerStream stream)
        {
        }

        public virtual void Write(ISerializerStream stream)
        {
        }

        protected virtual void FillCommands(List<ViewModelCommandInfo> list)
        {
        }

        protected virtual void FillProperties(List<ViewModelPropertyInfo> list)
        {
        }

        /// <summary>
        /// The commands and properties a view can bind to, as FillCommands and FillProperties list
        /// them.
        /// </summary>
        public List<ViewModelCommandInfo> GetViewModelCommands()
        {
            var list = new List<ViewModelCommandInfo>();
            this.FillCommands(list);
            return list;
        }

        public List<ViewModelPropertyInfo> GetViewModelProperties()
        {
            var list = new List<ViewModelPropertyInfo>();
            this.FillProperties(list);
            return list;
        }
    }

    public class P<T>
    {
        public P(ViewModel owner, string propertyName)
        {
            this.PropertyName = propertyName;
        }

        public string PropertyName { get; private set; }

        public T Value { get; set; }
    }

    public class ModelCollection<T> : System.Collections.ObjectModel.ObservableCollection<T>
    {
        public ModelCollection(ViewModel owner, string propertyName)
        {
            this.PropertyName = propertyName;
        }

        public string PropertyName { get; private set; }

        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                this.Add(item);
            }
        }
    }

    /// <summary>
    /// Base of every command; Sender is the view model that published it.
    /// </summary>
    public class ViewModelCommand
    {
        public ViewModel Sender { get; set; }
    }

    /// <summary>
    /// A view model's command stream: OnNext stamps the sender and hands the command to every
    /// subscriber.
    /// </summary>
    public class Signal<TCommand> : IObservable<TCommand> where TCommand : ViewModelCommand
    {
        private readonly System.Reactive.Subjects.Subject<TCommand> _subject = new System.Reactive.Subjects.Subject<TCommand>();

        public Signal(ViewModel sender)
        {
            this.Sender = sender;
        }

        public ViewModel Sender { get; private set; }

        public void OnNext(TCommand command)
        {
            command.Sender = this.Sender;
            this._subject.OnNext(command);
        }

        public IDisposable Subscribe(IObserver<TCommand> observer)
        {
            return this._subject.Subscribe(observer);
        }
    }

    public class ViewModelCommandInfo
    {
        public ViewModelCommandInfo(string name, object signal)
        {
            this.Name = name;
            this.Signal = signal;
        }

        public string Name { get; private set; }

        public object Signal { get; private set; }

        public Type ParameterType { get; set; }
    }

    /// <summary>
    /// One property (a P or a ModelCollection) for binding; IsElementProperty: it holds view models.
    /// </summary>
    public class ViewModelPropertyInfo
    {
        public ViewModelPropertyInfo(object property, bool isElementProperty, bool isCollectionProperty, bool isComputed, bool isDetailed)
        {
            this.Property = property;
            this.IsElementProperty = isElementProperty;
            this.IsCollectionProperty = isCollectionProperty;
        }

        public object Property { get; private set; }

        public bool IsElementProperty { get; private set; }

        public bool IsCollectionProperty { get; private set; }
    }
}
