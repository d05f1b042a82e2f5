// Stand-in for the old ImTools Unit (the served ImTools 4.0.0 has no Union, which uses it): the
// type with one value, for a union case or a Match branch that carries nothing.
namespace ImTools
{
    public struct Unit
    {
        public static readonly Unit unit = new Unit();
    }
}
