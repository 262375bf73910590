// Stand-in for SQLite.Net-PCL: lets sqlite-net map the project's tables. sqlite-net recognises only
// its own attribute types (compared by type), so it is shown a view of the model type in which each
// attribute from SQLite.Net.Attributes appears as the sqlite-net attribute of the same name, with the
// same constructor arguments (sqlite-net reads them both as attribute data and as attribute objects).
// The mapping sqlite-net builds from that view goes into its mapping cache (keyed by the type's full
// name) and is then used for the model type itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace SQLite.Net
{
	internal static class Mappings
	{
		static readonly HashSet<Type> _registered = new HashSet<Type>();
		static readonly PropertyInfo _mappedType = typeof(SQLite.TableMapping).GetProperty(nameof(SQLite.TableMapping.MappedType));

		// Puts the mapping of this type, read from its SQLite.Net attributes, into sqlite-net's cache.
		public static void Register(SQLite.SQLiteConnection connection, Type type)
		{
			lock (_registered)
			{
				if (!_registered.Add(type))
					return;
				var map = connection.GetMapping(new AttributeView(type));
				// sqlite-net creates the rows' objects from the mapped type: the model type, not the view.
				_mappedType.SetValue(map, type);
			}
		}

		public static IList<CustomAttributeData> Translate(IList<CustomAttributeData> attributes) =>
			attributes.Select(Translate).ToList();

		// The attributes of that type (or deriving from it) among the translated ones, as objects.
		public static object[] Instances(IList<CustomAttributeData> attributes, Type attributeType)
		{
			var found = attributes.Where(a => attributeType.IsAssignableFrom(a.AttributeType))
				.Select(Instance).ToArray();
			var array = Array.CreateInstance(attributeType, found.Length);
			Array.Copy(found, array, found.Length);
			return (object[])array;
		}

		static object Instance(CustomAttributeData attribute) =>
			attribute.Constructor.Invoke(attribute.ConstructorArguments.Select(a => a.Value).ToArray());

		static CustomAttributeData Translate(CustomAttributeData attribute)
		{
			var type = attribute.AttributeType;
			if (type.Namespace != "SQLite.Net.Attributes")
				return attribute;
			var target = typeof(SQLite.TableAttribute).Assembly.GetType("SQLite." + type.Name);
			var ctor = target.GetConstructor(attribute.Constructor.GetParameters().Select(p => p.ParameterType).ToArray());
			return new TranslatedAttribute(ctor, attribute.ConstructorArguments);
		}
	}

	internal sealed class TranslatedAttribute : CustomAttributeData
	{
		readonly ConstructorInfo _ctor;
		readonly IList<CustomAttributeTypedArgument> _args;

		public TranslatedAttribute(ConstructorInfo ctor, IList<CustomAttributeTypedArgument> args)
		{
			_ctor = ctor;
			_args = args;
		}

		public override ConstructorInfo Constructor => _ctor;

		public override IList<CustomAttributeTypedArgument> ConstructorArguments => _args;

		public override IList<CustomAttributeNamedArgument> NamedArguments => new CustomAttributeNamedArgument[0];
	}

	internal sealed class AttributeView : TypeDelegator
	{
		public AttributeView(Type type) : base(type)
		{
		}

		public override IList<CustomAttributeData> GetCustomAttributesData() =>
			Mappings.Translate(typeImpl.GetCustomAttributesData());

		public override object[] GetCustomAttributes(bool inherit) =>
			Mappings.Instances(GetCustomAttributesData(), typeof(Attribute));

		public override object[] GetCustomAttributes(Type attributeType, bool inherit) =>
			Mappings.Instances(GetCustomAttributesData(), attributeType);

		public override PropertyInfo[] GetProperties(BindingFlags bindingAttr) =>
			typeImpl.GetProperties(bindingAttr).Select(p => (PropertyInfo)new PropertyView(p)).ToArray();

		public override Type BaseType =>
			typeImpl.BaseType == null || typeImpl.BaseType == typeof(object) ? typeImpl.BaseType : new AttributeView(typeImpl.BaseType);
	}

	internal sealed class PropertyView : PropertyInfo
	{
		readonly PropertyInfo _property;

		public PropertyView(PropertyInfo property)
		{
			_property = property;
		}

		public override IList<CustomAttributeData> GetCustomAttributesData() =>
			Mappings.Translate(_property.GetCustomAttributesData());

		public override bool IsDefined(Type attributeType, bool inherit) =>
			GetCustomAttributesData().Any(a => attributeType.IsAssignableFrom(a.AttributeType));

		public override object[] GetCustomAttributes(bool inherit) =>
			Mappings.Instances(GetCustomAttributesData(), typeof(Attribute));

		public override object[] GetCustomAttributes(Type attributeType, bool inherit) =>
			Mappings.Instances(GetCustomAttributesData(), attributeType);

		public override string Name => _property.Name;

		public override Type DeclaringType => _property.DeclaringType;

		public override Type ReflectedType => _property.ReflectedType;

		public override Type PropertyType => _property.PropertyType;

		public override PropertyAttributes Attributes => _property.Attributes;

		public override bool CanRead => _property.CanRead;

		public override bool CanWrite => _property.CanWrite;

		public override MethodInfo[] GetAccessors(bool nonPublic) => _property.GetAccessors(nonPublic);

		public override MethodInfo GetGetMethod(bool nonPublic) => _property.GetGetMethod(nonPublic);

		public override MethodInfo GetSetMethod(bool nonPublic) => _property.GetSetMethod(nonPublic);

		public override ParameterInfo[] GetIndexParameters() => _property.GetIndexParameters();

		public override object GetValue(object obj, BindingFlags invokeAttr, Binder binder, object[] index, CultureInfo culture) =>
			_property.GetValue(obj, invokeAttr, binder, index, culture);

		public override void SetValue(object obj, object value, BindingFlags invokeAttr, Binder binder, object[] index, CultureInfo culture) =>
			_property.SetValue(obj, value, invokeAttr, binder, index, culture);
	}
}
