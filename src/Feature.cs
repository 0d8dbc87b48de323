/// <summary>Base class for all features.</summary>
public class Feature : Entitas.Systems {

    /// <summary>
    /// Initializes a new instance of the Feature class; the name is ignored.
    /// </summary>
    public Feature(string name) {
    }

    /// <summary>Initializes a new instance of the Feature class.</summary>
    public Feature() {
    }
}
