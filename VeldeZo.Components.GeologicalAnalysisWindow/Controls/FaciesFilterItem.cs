/*
 * Represents one facies row in the filter with change notification: each setter stores a new value
 * and raises PropertyChanged, but skips both when the value equals the current one.
 * OnPropertyChanged takes the property name from CallerMemberName, except FaciesNumber, which
 * passes its name explicitly.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using VeldeZo.Components.GeologicalAnalysisWindow.Annotations;

namespace VeldeZo.Components.GeologicalAnalysisWindow.Controls
{
    public class FaciesFilterItem : INotifyPropertyChanged
    {
        private bool selected;
        private string faciesName;
        /// <summary>
        /// Stored as a byte, so facies numbers range from 0 to 255.
        /// </summary>
        private byte faciesNumber;
        private string colorCode;
        private Bitmap icon;

        public bool Selected
        {
            get { return selected; }
            set
            {
                // object.Equals compares the boxed bools by value, so setting the same state again
                // raises no event.
                if (Equals(value, selected)) return;
                selected = value;
                OnPropertyChanged();
            }
        }

        public string FaciesName
        {
            get { return faciesName; }
            set
            {
                if (Equals(value, faciesName)) return;
                faciesName = value;
                OnPropertyChanged();
            }
        }

        public byte FaciesNumber
        {
            get { return faciesNumber; }
            set
            {
                if (Equals(value, faciesNumber)) return;
                faciesNumber = value;
                OnPropertyChanged("FaciesNumber");
            }
        }

        public string ColorCode
        {
            get { return colorCode; }
            set
            {
                // String equality compares text, so assigning an equal string from another
                // instance raises no event.
                if (Equals(value, colorCode)) return;
                colorCode = value;
                OnPropertyChanged();
            }
        }

        public Bitmap Icon
        {
            get { return icon; }
            set
            {
                if (Equals(value, icon)) return;
                icon = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the delegate to a local before the null check means a handler removed
            // between the check and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
