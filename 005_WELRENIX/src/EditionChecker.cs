/*
 * Overrides of BasePhoneInterface that answer edition-related yes/no questions. Each one fills a
 * StringBuilder from stored templates, passes its text and the edition name to
 * InstanceHolder0042.ReadInt, and compares the returned number with stored thresholds. Default
 * answers and thresholds come from IntConstants lookups, where a nonzero value means true.
 */
using System;
using System.Text;
using Singletons;

namespace WELRENIX
{
	internal partial class EditionChecker : BasePhoneInterface
	{
		public override bool SetVerSionBase()
		{
			return IntConstants.GetInt(51228) != 0;
		}

		public override bool IsExistDefETypeID(string EditionName)
		{
			StringBuilder define_sql = Drawer.CreateBuilder();
			bool result = IntConstants.GetInt(51232) != 0;
			// Any exception from filling or reading is swallowed, so the method then returns the
			// default set on the line above.
			try
			{
				StringBuilder stringBuilder = InstanceHolder1272.FillTemplate(define_sql, StringResources.GetText(3209362), ArrayFactory.CreateSeparators(IntConstants.GetInt(51236)));
				if (InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(define_sql), EditionName) > IntConstants.GetInt(51240))
				{
					result = IntConstants.GetInt(51244) != 0;
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		public override bool Belrator_PriceType(string EditionName)
		{
			bool result = IntConstants.GetInt(51248) != 0;
			StringBuilder define_sql = Drawer.CreateBuilder();
			StringBuilder stringBuilder = InstanceHolder1222.FillTemplateAlt(define_sql, StringResources.GetText(3211368));
			if (InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(define_sql), EditionName) < IntConstants.GetInt(51252))
			{
				return result;
			}
			// The second template is appended to this same builder, so the second check reads text
			// that still holds the first template.
			Mosaic.WriteLine(define_sql, IntConstants.GetInt(51256));
			StringBuilder stringBuilder2 = InstanceHolder1222.FillTemplateAlt(define_sql, StringResources.GetText(3188535));
			if (InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(define_sql), EditionName) < IntConstants.GetInt(51260))
			{
				return result;
			}
			// A fresh builder keeps the third check's five fragments apart from the earlier text.
			define_sql = Drawer.CreateBuilder();
			StringBuilder stringBuilder3 = InstanceHolder1222.FillTemplateAlt(define_sql, StringResources.GetText(3214084));
			StringBuilder stringBuilder4 = InstanceHolder1222.FillTemplateAlt(define_sql, StringResources.GetText(3214220));
			StringBuilder stringBuilder5 = InstanceHolder1222.FillTemplateAlt(define_sql, StringResources.GetText(3214552));
			StringBuilder stringBuilder6 = InstanceHolder1222.FillTemplateAlt(define_sql, StringResources.GetText(3214677));
			StringBuilder stringBuilder7 = InstanceHolder1222.FillTemplateAlt(define_sql, StringResources.GetText(3214774));
			if (InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(define_sql), EditionName) < IntConstants.GetInt(51264))
			{
				return result;
			}
			// Reached only when all three readings meet their thresholds; any shortfall returns
			// the earlier default.
			return IntConstants.GetInt(51268) != 0;
		}

		public override bool Initial_SQLTableInstallData(string EditionName)
		{
			return InstanceHolder1242.InitialInstallData(this, "", null, EditionName);
		}
	}
}
