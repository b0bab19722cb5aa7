/*
 * Generic LitJson exporter callback that writes a typed object to a JsonWriter.
 */
using LitJson;
public delegate void ExporterFunc<T>(T obj, JsonWriter writer);
