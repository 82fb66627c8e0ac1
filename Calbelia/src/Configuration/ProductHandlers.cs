/*
 * Declares the callback type raised with each product just read from XML.
 */
namespace Calbelia.Configuration
{
    public delegate void ProductDeserializedHandler(Product product);
}
