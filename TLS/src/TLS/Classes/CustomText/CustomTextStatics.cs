/*
 * Holds one shared collection of custom text items and a search string. Setting SearchText raises
 * SearchTextChanged, and FilterItems shows or collapses each item by a case-insensitive wildcard
 * match of its text.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using TLS.Classes.Extensions;
using TLS.Classes.Helpers;

namespace TLS.Classes.CustomText
{
    public class CustomTextStatics
    {

        public static ItemsChangeObservableCollection<CustomTextItem> CustomTextsCollection { get; set; } = new ItemsChangeObservableCollection<CustomTextItem>();

        #region Search
        private static string _searchText;
        public static Action<string> SearchTextChanged;
        public static string SearchText
        {
            get
            {
                return _searchText;
            }
            set
            {
                // Assigning an unchanged value skips the event.
                if (_searchText == value)
                    return;
                _searchText = value;
                SearchTextChanged?.Invoke(_searchText);
            }
        }

        public static bool SearchFunction(CustomTextItem customTextItem, string searchText)
        {
            // A null or empty search matches, so every item shows.
            if (string.IsNullOrEmpty(searchText))
                return true;
            // The search is wrapped in asterisks, so "abc" becomes "*abc*" before
            // WildCardToRegular and matches text containing it anywhere; null text counts as
            // empty.
            return Regex.IsMatch(customTextItem.Text ?? string.Empty, ("*" + searchText + "*").WildCardToRegular(), RegexOptions.IgnoreCase);
        }
        public static void FilterItems(string value)
        {
            CustomTextsCollection.UpdateParallel(item => item.Visible = SearchFunction(item, value) ? Visibility.Visible : Visibility.Collapsed);
        }
        #endregion
    }
}
