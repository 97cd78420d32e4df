/*
 * Reports a class that was concrete in the previous release and is abstract now, with a message
 * naming the type. Interfaces and enums are not checked.
 */
using Torvavo.Core;
using Torvavo.Core.Introspection;

namespace Torvavo.Core.Rules
{
	public class AbstractClassMessageProvider : IMessageProvider
	{
		public AbstractClassMessageProvider(TypeName typeName)
		{
			TypeName = typeName;
		}

		private TypeName TypeName { get; set; }

		public string Message
		{
			get
			{
				return string.Format("{0} is now abstract", TypeName.ToString());
			}
		}
	}

	public class CheckTypeAbstraction : IValidateTypeRule
	{
		public void Validate(ITypeDeclaration was, ClassDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
		{
			if (!project.ReportOnChanges)
			{
				return;
			}

			ClassDeclaration oldClass = was as ClassDeclaration;

			// Only the change from concrete to abstract is reported. A previous type that was not
			// a class, or a class that became concrete, produces nothing.
			if (oldClass != null && !oldClass.IsAbstract && isNow.IsAbstract)
			{
				typeDifference.IdentifiedChange(new UnaryTypeChange(TypeChangeReason.TypeAbstract, isNow, new AbstractClassMessageProvider(isNow.TypeName)));
			}
		}

		public void Validate(ITypeDeclaration was, InterfaceDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
		{
		}

		public void Validate(ITypeDeclaration was, EnumTypeDeclaration isNow, ITypeDifference typeDifference, IProductReleaseProject project)
		{		
		}
	}
}
