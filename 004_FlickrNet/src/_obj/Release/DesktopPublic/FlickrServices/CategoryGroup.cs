namespace Dranefen.FlickrServices {

    using System;
    using System.Xml.Serialization;

    [Serializable]
    public sealed class CategoryGroup {
        
        [System.Xml.Serialization.XmlAttributeAttribute("nsid", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NSID;
        
        [System.Xml.Serialization.XmlAttributeAttribute("name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name;
        
        [System.Xml.Serialization.XmlAttributeAttribute("members", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Members;
    }
}
