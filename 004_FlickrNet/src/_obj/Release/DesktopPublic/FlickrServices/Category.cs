/*
 * Defines a category node as XmlSerializer sees it: an element whose name, path and pathids are
 * attributes, with its child subcat and group entries as repeated elements. The class has only a
 * parameterless constructor and settable properties, which is the shape XmlSerializer needs to
 * build it and fill it from XML.
 */
namespace Dranefen.FlickrServices {

    using System;
    using System.Xml.Serialization;

    [Serializable]
    public sealed class Category {
        
        private string _name;

        private string _path;
        
        private string _pathIDs;
        
        private SubCat[] _subCats;

        private CategoryGroup[] _groups;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Category() {
        }

        static Category() {
        }
        
        /// <summary>
        /// Unqualified form means the attribute is matched without a namespace prefix.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _name;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _name = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("path", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Path {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _path;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _path = value;
            }
        }
        
        /// <summary>
        /// Holds the pathids attribute text as a raw string; the class does not parse it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("pathids", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PathIDs {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _pathIDs;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _pathIDs = value;
            }
        }
        
        /// <summary>
        /// Each subcat child element becomes one array entry, with no wrapping element around them;
        /// the array stays null when the XML has no subcat elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("subcat", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public SubCat[] SubCats {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _subCats;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _subCats = value;
            }
        }
        
        /// <summary>
        /// Collected the same way as SubCats from repeated group elements, so it can be null when
        /// none appear.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("group", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CategoryGroup[] Groups {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return _groups;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                _groups = value;
            }
        }
    }
}
