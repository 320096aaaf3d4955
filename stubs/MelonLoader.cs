// Stand-in for MelonLoader, the mod loader: only what FuelMod and the example call.
namespace MelonLoader;

public abstract class MelonMod
{
    public MelonLogger LoggerInstance { get; } = new();

    public virtual void OnInitializeMelon() { }

    public virtual void OnUpdate() { }

    public virtual void OnGUI() { }
}

public sealed class MelonLogger
{
    public void Msg(string text) => Console.WriteLine(text);

    public void Warning(string text) => Console.WriteLine($"[Warning] {text}");
}

public sealed class MelonInfoAttribute : Attribute
{
    public MelonInfoAttribute(Type type, string name, string version, string author) => Type = type;

    public Type Type { get; }
}
