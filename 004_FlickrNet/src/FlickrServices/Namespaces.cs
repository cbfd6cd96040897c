// Namespaces that files of the Flickr connector import but that hold no types of their own.

namespace Flickr.Services.ConfigManagement { }
