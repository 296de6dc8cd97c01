// Stand-in for uFrame's serialization, part of the Unity-side framework no registry serves: the
// stream the view models read and write, and one stream that keeps it as JSON.
namespace uFrame.Kernel.Serialization
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Json.Nodes;
    using uFrame.MVVM;

    /// <summary>
    /// Named values of one view model; a deep stream carries the view models it refers to too.
    /// </summary>
    public interface ISerializerStream
    {
        bool DeepSerialize { get; set; }

        void SerializeInt(string name, int value);

        int DeserializeInt(string name);

        void SerializeBool(string name, bool value);

        bool DeserializeBool(string name);

        void SerializeObject(string name, ViewModel value);

        T DeserializeObject<T>(string name) where T : ViewModel;

        void SerializeArray<T>(string name, IEnumerable<T> values) where T : ViewModel;

        IEnumerable<T> DeserializeObjectArray<T>(string name) where T : ViewModel;
    }

    /// <summary>
    /// Keeps a view model as a JSON object (ToString gives the text, the constructor reads it back).
    /// View models read back are created with the stream's aggregator.
    /// </summary>
    public class JsonStream : ISerializerStream
    {
        private readonly IEventAggregator _aggregator;

        private JsonObject _node;

        public JsonStream(IEventAggregator aggregator, bool deepSerialize, string json = null)
        {
            this._aggregator = aggregator;
            this.DeepSerialize = deepSerialize;
            this._node = json == null ? new JsonObject() : JsonNode.Parse(json).AsObject();
        }

        public bool DeepSerialize { get; set; }

        public void SerializeInt(string name, int value)
        {
            this._node[name] = value;
        }

        public int DeserializeInt(string name)
        {
            return (int)this._node[name];
        }

        public void SerializeBool(string name, bool value)
        {
            this._node[name] = value;
        }

        public bool DeserializeBool(string name)
        {
            return (bool)this._node[name];
        }

        public void SerializeObject(string name, ViewModel value)
        {
            this._node[name] = value == null ? null : this.WriteObject(value);
        }

        public T DeserializeObject<T>(string name) where T : ViewModel
        {
            return this._node[name] == null ? null : this.ReadObject<T>(this._node[name]);
        }

        public void SerializeArray<T>(string name, IEnumerable<T> values) where T : ViewModel
        {
            this._node[name] = new JsonArray(values.Select(this.WriteObject).ToArray());
        }

        public IEnumerable<T> DeserializeObjectArray<T>(string name) where T : ViewModel
        {
            return this._node[name] == null ? new List<T>() : this._node[name].AsArray().Select(this.ReadObject<T>).ToList();
        }

        public override string ToString()
        {
            return this._node.ToJsonString();
        }

        private JsonNode WriteObject(ViewModel value)
        {
            var stream = new JsonStream(this._aggregator, this.DeepSerialize);
            value.Write(stream);
            return stream._node;
        }

        private T ReadObject<T>(JsonNode node) where T : ViewModel
        {
            var value = (T)System.Activator.CreateInstance(typeof(T), this._aggregator);
            value.Read(new JsonStream(this._aggregator, this.DeepSerialize) { _node = node.AsObject() });
            return value;
        }
    }
}
