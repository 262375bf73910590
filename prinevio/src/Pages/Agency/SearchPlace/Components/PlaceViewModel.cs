/*
 * Holds the data for one place row: the place, the shared select command, a last-row flag, and a
 * code and label picked by the place's type.
 */
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Model.Agency.Enum;
using System;
using System.Windows.Input;

namespace prinevio.Sources.Pages.Agency.SearchPlace.Components
{
    public class PlaceViewModel
    {
        public Place Place { get; }

        public ICommand SelectCommand { get; }

        public bool IsLastItem { get; }

        public string Code { get; }
        public string Label { get; }

        public PlaceViewModel(Place place, ICommand selectCommand, bool isLastItem)
        {
            Place = place;
            SelectCommand = selectCommand;
            IsLastItem = isLastItem;

            switch (Place.Type)
            {
                case PlaceType.County:
                    Code = Place.CountyCode;
                    Label = Place.CountyLabel;
                    break;
                case PlaceType.District:
                    Code = Place.PostalCode;
                    // A district falls back to the town label when its district label is null or
                    // empty; a postal code with no district name then shows the town.
                    Label = string.IsNullOrEmpty(Place.DistrictLabel) ? Place.TownLabel : Place.DistrictLabel;
                    break;
                // Any other place type gets a blank code and label.
                default:
                    Code = string.Empty;
                    Label = string.Empty;
                    break;
            }
        }
    }
}
