using System.Diagnostics.CodeAnalysis;

[assembly: SuppressMessage("ReSharper", "RedundantNameQualifier")]
[assembly: SuppressMessage("ReSharper", "InconsistentNaming")]
[assembly: SuppressMessage("ReSharper", "InconsistentNaming")]
[assembly: SuppressMessage("ReSharper", "PartialTypeWithSinglePart")]
[assembly: SuppressMessage("ReSharper", "RedundantNameQualifier")]
[assembly: SuppressMessage("ReSharper", "RedundantUsingDirective")]
[assembly: SuppressMessage("ReSharper", "RedundantUsingDirective")]
[assembly: SuppressMessage("ReSharper", "CheckNamespace")]
[assembly: SuppressMessage("ReSharper", "UnusedMember.Global")]
[assembly: SuppressMessage("ReSharper", "CheckNamespace")]
[assembly: SuppressMessage("ReSharper", "UnusedMember.Global")]
[assembly: SuppressMessage("ReSharper", "CheckNamespace")]
[assembly: SuppressMessage("ReSharper", "UnusedMember.Global")]
[assembly: SuppressMessage("ReSharper", "CheckNamespace")]
[assembly: SuppressMessage("ReSharper", "UnusedMember.Global")]
[assembly: SuppressMessage("ReSharper", "CheckNamespace")]
[assembly: SuppressMessage("ReSharper", "UnusedMember.Global")]

namespace Lanmerio.Common.AdminTool
{

}
