using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Lanmerio.Common.Ecom.Replacements
{
    /// <summary>
    /// A store's replacement options: valid entries only, one per id.
    /// </summary>
    public class ReplacementsCollection : IEnumerable<ReplacementDto>
    {
        private readonly List<ReplacementDto> _items;

        private ReplacementsCollection(List<ReplacementDto> items)
        {
            _items = items;
        }

        /// <summary>
        /// Entries that are null, unnamed or repeat an id are dropped and reported through
        /// exception; the collection is built from the rest.
        /// </summary>
        public static ReplacementsCollection CreateInstance(IEnumerable<ReplacementDto> dtos, out Exception exception)
        {
            exception = null;
            var items = new List<ReplacementDto>();
            try
            {
                foreach (var dto in dtos)
                {
                    if (dto == null || string.IsNullOrWhiteSpace(dto.Name) || items.Any(x => x.Id == dto.Id))
                    {
                        exception ??= new FormatException("Invalid replacement entry");
                        continue;
                    }
                    items.Add(dto);
                }
            }
            catch (Exception e)
            {
                exception = e;
            }

            return new ReplacementsCollection(items);
        }

        public IEnumerator<ReplacementDto> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
