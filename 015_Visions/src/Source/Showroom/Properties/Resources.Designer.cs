namespace Dranefen.Showroom.Properties
{
    [System.Diagnostics.DebuggerNonUserCode()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Dranefen.Showroom.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap Image001
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image002
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QQBkAGQAQgBvAGEAcgBkAFQAbwBCAGEAcwBrAGUAdAAyADQA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image003
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QQBkAGQARABpAHIAZQBjAHQAbwByAGkAZQBzAFMAdQBiAGQAaQByAGUAYwB0AG8AcgB5ADEANgA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image004
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QQBkAGQARABpAHIAZQBjAHQAbwByAHkAMQA2AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image005
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image006
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image007
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image008
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QQBkAGQAUwB1AGIAZABpAHIAZQBjAHQAbwByAHkAMQA2AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image009
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image010
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QQBkAGQAVABvAEEAbABiAHUAbQBDAHUAcgBzAG8AcgA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image011
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image012
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QQBkAGQAVABvAEIAYQBzAGsAZQB0ADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image013
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image014
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image015
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QQBuAGMAaABvAHIATwBmAGYAMQA2AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image016
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QQBuAGMAaABvAHIATwBuADEANgA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image017
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QQByAHIAbwB3AEwAZQBmAHQAMQA2AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image018
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QQByAHIAbwB3AEwAZQBmAHQAMgA0AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image019
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QQByAHIAbwB3AEwAZQBmAHQARgBpAHIAcwB0ADEANgA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image020
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QQByAHIAbwB3AEwAZQBmAHQARgBpAHIAcwB0ADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image021
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QQByAHIAbwB3AFIAaQBnAGgAdAAxADYA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image022
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QQByAHIAbwB3AFIAaQBnAGgAdAAyADQA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image023
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QQByAHIAbwB3AFIAaQBnAGgAdABMAGEAcwB0ADEANgA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image024
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QQByAHIAbwB3AFIAaQBnAGgAdABMAGEAcwB0ADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image025
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QgBhAGMAawB1AHAAMQA2AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image026
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image027
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image028
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image029
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QgBvAGEAcgBkAEEAbABiAHUAbQA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image030
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image031
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image032
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image033
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image034
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image035
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image036
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QgBvAGEAcgBkAEQAaQByAGUAYwB0AG8AcgB5AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image037
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QgBvAGEAcgBkAEYAbwBjAHUAcwAxADYA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image038
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QgBvAGEAcgBkAEYAbwBjAHUAcwAyADQA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image039
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image040
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image041
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QgBvAGEAcgBkAFMAZQBhAHIAYwBoAA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image042
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image043
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image044
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QwBhAG0AZQByAGEAUwB3AGkAbgBnADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image045
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QwBhAG4AdABNAG8AdgBlAEMAdQByAHMAbwByAA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image046
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QwBhAHIAbwB1AHMAZQBsADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image047
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QwBsAGUAYQByAEEAbABiAHUAbQBzADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image048
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image049
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image050
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QwBsAGUAYQByAEIAbwBhAHIAZABzADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image051
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image052
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image053
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image054
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image055
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image056
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image057
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QwByAG8AcwBzAEMAdQByAHMAbwByAA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image058
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QwB1AHQAMQA2AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image059
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("QwB5AGwAaQBuAGQAZQByADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image060
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image061
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("RABlAGYAYQB1AGwAdABDAHUAcgBzAG8AcgA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image062
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("RABlAGwAZQB0AGUAMQA2AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image063
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image064
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image065
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("RABlAHMAZQBsAGUAYwB0AEEAbABsADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image066
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("RABpAHMAYwBzADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image067
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image068
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image069
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image070
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("ZQBNAGEAaQBsADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image071
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("RQBtAHAAdAB5AEEAbABiAHUAbQA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image072
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("RQBuAHQAZQByAEYAdQBsAGwAUwBjAHIAZQBlAG4AMQA2AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image073
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static byte[] Data074
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("RQBuAHYAaQByAG8AbQBlAG4AdABCAG8AeAA="), resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static System.Drawing.Bitmap Image075
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("RQBuAHYAaQByAG8AbgBtAGUAbgB0AF8AQgBhAGMAawA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image076
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("RQBuAHYAaQByAG8AbgBtAGUAbgB0AF8AQgBvAHQAdABvAG0A"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image077
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("RQBuAHYAaQByAG8AbgBtAGUAbgB0AF8ARgByAG8AbgB0AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image078
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("RQBuAHYAaQByAG8AbgBtAGUAbgB0AF8ATABlAGYAdAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image079
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("RQBuAHYAaQByAG8AbgBtAGUAbgB0AF8AUgBpAGcAaAB0AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image080
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("RQBuAHYAaQByAG8AbgBtAGUAbgB0AF8AVABvAHAA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image081
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("RQB4AGkAdABGAHUAbABsAFMAYwByAGUAZQBuADEANgA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image082
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("RQB4AGkAdABGAHUAbABsAFMAYwByAGUAZQBuADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image083
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("RQB4AHAAYQBuAGQAQQBsAGwAMQA2AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image084
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image085
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image086
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image087
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("RgBvAGMAdQBzAEIAbwBhAHIAZAAyADQA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image088
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image089
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image090
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image091
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image092
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image093
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("SABvAG0AZQAyADQA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image094
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image095
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("SABvAHYAZQByAFQAaAB1AG0AYgBuAGEAaQBsAA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image096
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image097
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("SQBGAFQAVgBfAEwAYQByAGcAZQA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image098
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("SQBGAFQAVgBfAE4AbwByAG0AYQBsAA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image099
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image100
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image101
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image102
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("SQBtAGEAZwBlAFQAaAB1AG0AYgBuAGEAaQBsAFAAYQB0AHQAZQByAG4A"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image103
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("SQBuAFQAbwB1AHIA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image104
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("TABhAHMAcwBvAFMAZQBsAGUAYwB0ADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image105
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image106
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("TABvAGMAYQBsADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image107
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image108
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("TQBlAHQAYQAxADYA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image109
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("TQBvAHIAZQBRAHUAaQBjAGsAcwAxADYA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image110
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("TQBvAHUAcwBlAEcAZQBzAHQAdQByAGUAcwAyADQA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image111
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("TQBvAHYAZQBUAG8ARABpAHIAZQBjAHQAbwByAHkAQwB1AHIAcwBvAHIA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image112
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image113
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("TwBuAFQAaAB1AG0AYgBuAGEAaQBsAEMAdQByAHMAbwByAA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image114
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("TwByAGQAZQByAFAAcgBpAG4AdABzADEANgA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image115
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("TwByAGQAZQByAFAAcgBpAG4AdABzADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image116
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image117
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image118
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("UABhAHUAcwBlADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image119
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("UABsAGEAeQAxADYA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image120
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("UABsAGEAeQAyADQA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image121
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image122
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("UAByAGkAbgB0ADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image123
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("UgBlAGMAbwBtAG0AZQBuAGQAMgA0AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image124
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image125
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image126
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("UgBlAG0AbwB2AGUAQgBvAGEAcgBkADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image127
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("UgBlAG4AYQBtAGUAMQA2AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image128
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("UgBlAHMAZQB0AEMAYQBtAGUAcgBhADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image129
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("UgBvAHQAYQB0AGUAQwBDAFcAMQA2AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image130
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("UgBvAHQAYQB0AGUAQwBXADEANgA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image131
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image132
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("UgBvAHQAYQB0AGUAVABoAHUAbQBiAG4AYQBpAGwAcwBMAGUAdgBlAGwAQwB1AHIAcwBvAHIA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image133
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image134
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image135
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image136
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image137
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image138
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("UwBlAGwAZQBjAHQAZQBkAFQAaAB1AG0AYgBuAGEAaQBsAA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static byte[] Data139
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("UwBoAGEAZABvAHcAZQBkAFMAYwBlAG4AZQA="), resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static System.Drawing.Bitmap Image140
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("UwBpAHoAZQBEAG8AdwBuADEANgA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image141
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("UwBpAHoAZQBEAG8AdwBuADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image142
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("UwBpAHoAZQBVAHAAMQA2AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image143
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("UwBpAHoAZQBVAHAAMgA0AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image144
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image145
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image146
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image147
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("UwB0AG8AcAAxADYA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image148
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("UwB0AG8AcAAyADQA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image149
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("UwB0AG8AcABMAG8AYQBkAGkAbgBnAEIAbwBhAHIAZABzADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image150
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image151
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image152
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("VABlAHgAdAB1AHIAZQBQAHIAbwBnAHIAZQBzAHMA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image153
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("VABoAHUAbQBiAG4AYQBpAGwAcwBMAGUAdgBlAGwARABvAHcAbgAyADQA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image154
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("VABoAHUAbQBiAG4AYQBpAGwAcwBMAGUAdgBlAGwAVQBwADIANAA="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image155
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("VABoAHUAbQBiAG4AYQBpAGwAcwBTAGkAegBlAEQAbwB3AG4AMQA2AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image156
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("VABoAHUAbQBiAG4AYQBpAGwAcwBTAGkAegBlAEQAbwB3AG4AMgA0AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image157
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("VABoAHUAbQBiAG4AYQBpAGwAcwBTAGkAegBlAFUAcAAxADYA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image158
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("VABoAHUAbQBiAG4AYQBpAGwAcwBTAGkAegBlAFUAcAAyADQA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image159
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("VABvAHUAcgAxADYA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image160
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("VABvAHUAcgAyADQA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image161
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("VQBuAGYAbwBjAHUAcwBCAG8AYQByAGQAMgA0AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image162
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image163
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image164
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image165
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("VgBpAGUAdwBJAG0AYQBnAGUAMQA2AA=="), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image166
        {
            get
            {
                object obj = ResourceManager.GetObject(global::n.am("VgBpAHMAaQBvAG4AcwAyADQA"), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Icon Icon167
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon Icon168
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image169
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Image170
        {
            get
            {
                object obj = ResourceManager.GetObject(string.Empty, resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
