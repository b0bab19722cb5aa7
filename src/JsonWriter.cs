/*
 * Untyped exporter callback that writes any object through a LitJson JsonWriter.
 */
using LitJson;
internal delegate void ExporterFunc(object obj, JsonWriter writer);
