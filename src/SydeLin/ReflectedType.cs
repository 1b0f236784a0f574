/*
 * Wraps a type and an optional instance to read and write fields and find nested types by name
 * through reflection, including non-public members.
 */
using System;
using System.Reflection;

namespace SydeLin
{
    public class ReflectedType
    {
        private Type _type;
        private Object _instance;

        public ReflectedType(Type inType, Object inInstance = null)
        {
            _type = inType;
            _instance = inInstance;
        }

        public T GetFieldValue<T>( String fieldName)
        {
            // Static fields are included, and their value ignores the instance; an unknown name
            // leaves info null so the call throws, and a wrong T fails the cast.
            FieldInfo info = _type.GetField(fieldName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            return (T)info.GetValue(_instance);
        }

        public void SetFieldValue<T>( String fieldName, T value)
        {
            // The same lookup as GetFieldValue; the value must be assignable to the field's type,
            // or SetValue throws.
            FieldInfo info = _type.GetField(fieldName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            info.SetValue(_instance, value);
        }

        public Type GetNestedType( String inTypeName)
        {
            return _type.GetNestedType(inTypeName, BindingFlags.NonPublic | BindingFlags.Public);
        }

        public Object GetInstance()
        {
            return _instance;
        }

        public static ReflectedType CreateFromType( Type typeToCreate)
        {
            // Activator uses the parameterless constructor, so types without one throw here.
            return new ReflectedType(typeToCreate, Activator.CreateInstance(typeToCreate));
        }
    }
}
