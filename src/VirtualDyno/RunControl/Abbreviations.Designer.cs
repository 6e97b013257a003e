namespace VirtualDyno.RunControl {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Abbreviations {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Abbreviations() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VirtualDyno.RunControl.Abbreviations", typeof(Abbreviations).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AirFuelRatio {
            get {
                return ResourceManager.GetString("AirFuelRatio", resourceCulture);
            }
        }
        
        internal static string Bar {
            get {
                return ResourceManager.GetString("Bar", resourceCulture);
            }
        }
        
        internal static string Boost {
            get {
                return ResourceManager.GetString("Boost", resourceCulture);
            }
        }
        
        internal static string Celcius {
            get {
                return ResourceManager.GetString("Celcius", resourceCulture);
            }
        }
        
        internal static string Fahrenheit {
            get {
                return ResourceManager.GetString("Fahrenheit", resourceCulture);
            }
        }
        
        internal static string Horsepower {
            get {
                return ResourceManager.GetString("Horsepower", resourceCulture);
            }
        }
        
        internal static string InchesOfMercury {
            get {
                return ResourceManager.GetString("InchesOfMercury", resourceCulture);
            }
        }
        
        internal static string Kilogram {
            get {
                return ResourceManager.GetString("Kilogram", resourceCulture);
            }
        }
        
        internal static string Kilowatt {
            get {
                return ResourceManager.GetString("Kilowatt", resourceCulture);
            }
        }
        
        internal static string NewtonMeter {
            get {
                return ResourceManager.GetString("NewtonMeter", resourceCulture);
            }
        }
        
        internal static string PoundFeet {
            get {
                return ResourceManager.GetString("PoundFeet", resourceCulture);
            }
        }
        
        internal static string Pounds {
            get {
                return ResourceManager.GetString("Pounds", resourceCulture);
            }
        }
        
        internal static string Torque {
            get {
                return ResourceManager.GetString("Torque", resourceCulture);
            }
        }
    }
}
