/*
 * Lists the parameter's cities as rows, keeps one chosen position and reports it on save. The
 * constructor flags the row at the starting position. OnCitySelected moves the flag to the tapped
 * row. Save pushes the position into SaveCommand and then triggers CloseCommand. A position
 * outside the list leaves no row flagged and keeps saving disabled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;

namespace Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels
{
    /// <summary>
    /// Bottom sheet choosing the region's city; the chosen position goes out through SaveCommand
    /// (the address screen then calls SetSelectedCityPosition with it).
    /// </summary>
    public class CitySelectorViewModel : ScreenViewModel
    {
        private readonly Subject<int> _saveSubject = new Subject<int>();
        private int _selectedPosition;

        public CitySelectorViewModel(Parameter parameter)
        {
            _selectedPosition = parameter.SelectedPosition;
            // Only the row whose index equals the starting position is flagged, so a position of
            // -1 flags none.
            Cities = new ObservableRangeCollection<CityItemViewModel>(
                parameter.Cities.Select((name, i) => new CityItemViewModel(name, i == _selectedPosition)));
        }

        public ObservableRangeCollection<CityItemViewModel> Cities { get; }

        public string Title => "Выберите город";

        public string SaveButtonText => "Сохранить";

        /// <summary>
        /// With 5 cities, positions 0 to 4 enable saving, while -1 or 5 disable it.
        /// </summary>
        public bool SaveButtonEnabled => _selectedPosition >= 0 && _selectedPosition < Cities.Count;

        public IObservable<int> SaveCommand => _saveSubject;

        public UICommand CloseCommand { get; } = new UICommand();

        public void OnCitySelected(int position)
        {
            _selectedPosition = position;
            for (var i = 0; i < Cities.Count; i++)
            {
                // Every row is rewritten so that at most one stays selected.
                Cities[i].Selected = i == position;
            }

            RaisePropertyChanged(nameof(SaveButtonEnabled));
        }

        public void Save()
        {
            if (!SaveButtonEnabled)
            {
                return;
            }

            // Subscribers get the position before the sheet closes.
            _saveSubject.OnNext(_selectedPosition);
            CloseCommand.Trigger();
        }

        public void Close() => CloseCommand.Trigger();

        public class Parameter
        {
            public Parameter(List<string> cities, int selectedPosition)
            {
                Cities = cities;
                SelectedPosition = selectedPosition;
            }

            public List<string> Cities { get; }

            public int SelectedPosition { get; }
        }
    }
}
