/*
 * Defines four EventArgs payloads that carry a run's name, a new name, a path or a selected car
 * row to event handlers. Each class copies its constructor arguments into public read-write
 * properties backed by private fields, so any code holding an instance can still change them.
 */
using System;
using VirtualDyno.Core;

namespace VirtualDyno.RunControl
{
    public class OnRunRenamedEventArgs : EventArgs
    {
        /// <summary>
        /// The empty-string default only lasts until the constructor runs, because it always
        /// assigns; passing null therefore leaves CurrentName null, not empty.
        /// </summary>
        private string _CurrentName = "";
        public string CurrentName
        {
            get
            {
                return _CurrentName;
            }

            set
            {
                _CurrentName = value;
            }

        }
        private string _NewName = "";
        public string NewName
        {
            get
            {
                return _NewName;
            }
            set
            {
                _NewName = value;
            }

        }

        /// <summary>
        /// The parameters shadow the properties, so the this. qualifier is required; without it
        /// each argument would be assigned to itself and both properties would stay empty.
        /// </summary>
        public OnRunRenamedEventArgs(string CurrentName, string NewName)
        {
            this.CurrentName = CurrentName;
            this.NewName = NewName;
        }

    }
    /// <summary>
    /// Carries only the name, with the same null behaviour as the renamed-run arguments.
    /// </summary>
    public class OnRunClosedEventArgs : EventArgs
    {
        private string _CurrentName = "";
        public string CurrentName
        {
            get
            {
                return _CurrentName;
            }

            set
            {
                _CurrentName = value;
            }

        }

        public OnRunClosedEventArgs(string CurrentName)
        {
            this.CurrentName = CurrentName;
        }
    }



    public class OnRunShowChangedEventArgs : EventArgs
    {
        private string _CurrentName = "";
        public string CurrentName
        {
            get
            {
                return _CurrentName;
            }

            set
            {
                _CurrentName = value;
            }

        }

        private string _Path = "";
        public string Path
        {
            get
            {
                return _Path;
            }

            set
            {
                _Path = value;
            }

        }

        /// <summary>
        /// Path is stored exactly as given, with no check or normalisation.
        /// </summary>
        public OnRunShowChangedEventArgs(string CurrentName, string Path)
        {
            this.CurrentName = CurrentName;
            this.Path = Path;
        }

    }




    public class OnCarSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Starts null; the constructor stores whatever row it receives, null included.
        /// </summary>
        private CarDataset.CarParametersRow _CurrentSelectedCar;
        public CarDataset.CarParametersRow CurrentSelectedCar
        {
            get { return _CurrentSelectedCar; }
            set { _CurrentSelectedCar = value; }
        }

        public OnCarSelectedEventArgs(CarDataset.CarParametersRow CurrentSelectedCar)
        {
            this.CurrentSelectedCar = CurrentSelectedCar;
        }
    }
}
