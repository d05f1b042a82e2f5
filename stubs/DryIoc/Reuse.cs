// Stands in for DryIoc's IReuse and Reuse: a singleton is made once per container, a transient
// service anew on every resolve (DryIoc's default).
namespace DryIoc
{
    public interface IReuse
    {
    }

    public static class Reuse
    {
        public static readonly IReuse Singleton = new ReuseKind("Singleton");

        public static readonly IReuse Transient = new ReuseKind("Transient");

        private sealed class ReuseKind : IReuse
        {
            private readonly string _name;

            public ReuseKind(string name)
            {
                _name = name;
            }

            public override string ToString() => _name;
        }
    }
}
