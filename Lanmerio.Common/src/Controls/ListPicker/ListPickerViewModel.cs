/*
 * Drives a single-choice list picker over items handed in through Parameter. Picking a row marks
 * only that row as selected, emits a Result on ReturnCommand and then requests dismissal on
 * DismissCommand. Close requests dismissal without a result.
 */
using System.Collections.Generic;
using System.Reactive;
using Lanmerio.Common.Base;
using System;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Controls.ListPicker
{
  public class ListPickerViewModel : 
    ScreenViewModel
  {
    private readonly Subject<Unit> _dismissSubject = new Subject<Unit>();
    private readonly Subject<Result> _returnSubject = new Subject<Result>();

    public ListPickerViewModel(
      Parameter parameter)
    { 
        // The item objects are shared with the caller, so the selection flags set here are visible
        // through the caller's references.
        Items = parameter.Items;
    }

    /// <inheritdoc />
    public override async Task Start()
    {
      await base.Start();
    }

    /// <inheritdoc />
    public override async Task OnResumed()
    {
      await base.OnResumed();
    }

    public string ScreenTitle => "Выберите";

    public string SaveButtonText => "Выбрать";

    public IReadOnlyList<ListPickerItemViewModel> Items { get; }

    public IObservable<Result> ReturnCommand
      => _returnSubject.Debounce();

    public IObservable<Unit> DismissCommand
      => _dismissSubject.Debounce();

    /// <summary>
    /// With items A, B, C and index 1, the flags become false, true, false and Result(1, B) is
    /// emitted. An index outside the list throws from the indexer after every flag has already been
    /// cleared and before anything is emitted.
    /// </summary>
    public void OnItemSelected(int index)
    {
      foreach (var item in Items)
      {
        item.Selected = false;
      }

      Items[index].Selected = true;
      // The result goes out before the dismiss request, so subscribers receive the choice first.
      _returnSubject.OnNext(new Result(index, Items[index]));
      _dismissSubject.OnNext(Unit.Default);
    }

    public void Close()
    {
      _dismissSubject.OnNext(Unit.Default);
    }

    public class Parameter
    {
      public Parameter(
        List<ListPickerItemViewModel> items)
      {
        Items = items;
      }

      public List<ListPickerItemViewModel> Items { get; }
    }

    public sealed class Result
    {
      public Result(
        int selectedPosition,
        ListPickerItemViewModel selectedItem)
      {
        SelectedPosition = selectedPosition;
        SelectedItem = selectedItem;
      }

      public int SelectedPosition { get; }

      public ListPickerItemViewModel  SelectedItem { get; }
    }
  }
}
