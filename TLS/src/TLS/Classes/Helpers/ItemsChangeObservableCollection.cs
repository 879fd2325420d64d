using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace TLS.Classes.Helpers;

/// <summary>
/// ObservableCollection that also reports property changes of its items through
/// ItemPropertyChanged (the sender is the item). Items are watched while they are in the
/// collection, whichever way they got in or out.
/// </summary>
public class ItemsChangeObservableCollection<T> : ObservableCollection<T>
{
    public ItemsChangeObservableCollection()
    {
    }

    public ItemsChangeObservableCollection(IEnumerable<T> collection) : base(collection)
    {
        foreach (var item in Items)
        {
            Subscribe(item);
        }
    }

    public event PropertyChangedEventHandler? ItemPropertyChanged;

    /// <summary>
    /// Adds all items and raises a single collection reset instead of one event per item.
    /// </summary>
    public void AddRange(IEnumerable<T> items)
    {
        CheckReentrancy();
        foreach (var item in items)
        {
            Items.Add(item);
            Subscribe(item);
        }

        OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
        OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }

    protected override void InsertItem(int index, T item)
    {
        base.InsertItem(index, item);
        Subscribe(item);
    }

    protected override void SetItem(int index, T item)
    {
        Unsubscribe(this[index]);
        base.SetItem(index, item);
        Subscribe(item);
    }

    protected override void RemoveItem(int index)
    {
        Unsubscribe(this[index]);
        base.RemoveItem(index);
    }

    protected override void ClearItems()
    {
        foreach (var item in Items)
        {
            Unsubscribe(item);
        }

        base.ClearItems();
    }

    private void Subscribe(T item)
    {
        if (item is INotifyPropertyChanged notifier)
        {
            notifier.PropertyChanged += OnItemPropertyChanged;
        }
    }

    private void Unsubscribe(T item)
    {
        if (item is INotifyPropertyChanged notifier)
        {
            notifier.PropertyChanged -= OnItemPropertyChanged;
        }
    }

    private void OnItemPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        ItemPropertyChanged?.Invoke(sender, e);
    }
}
