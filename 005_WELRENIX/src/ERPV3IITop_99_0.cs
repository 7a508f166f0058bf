/*
 * Answers version and setup questions for a named edition by filling a StringBuilder from resource
 * fragments and checking integer results. Each check passes the builder's text together with
 * EditionName to InstanceHolder0042.ReadInt and compares the returned integer with a threshold
 * taken from IntConstants. The longest routine chains many such checks in a fixed order and stops
 * at the first result that falls short. A shorter routine runs a single check and swallows any
 * exception. Table installation is handed on to PhoneUpdateDef.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Singletons;

namespace WELRENIX
{
    partial class ERPV3IITop_99_0 : BasePhoneInterface
    {

        /// <summary>
        /// 构造函数.
        /// </summary>
        public ERPV3IITop_99_0()
        {

        }

        public override bool SetVerSionBase()
        {
            // The result depends only on a constant compared with zero; neither the edition nor
            // any instance state is consulted.
            return IntConstants.GetInt(32488) != 0;
        }

        public override bool IsExistDefETypeID(string EditionName)
        {
            StringBuilder SQL = new StringBuilder();
            // flag keeps this initial value unless the single check below clears its threshold.
            bool flag = IntConstants.GetInt(32492) != 0;
            try
            {
                // The template is filled from one resource text and a separator array, then read
                // back as text for the check.
                InstanceHolder1272.FillTemplate(SQL, StringResources.GetText(3207114), ArrayFactory.CreateSeparators(IntConstants.GetInt(32496)));
                // flag changes only when ReadInt's result is strictly greater than the threshold;
                // an equal result leaves the initial value.
                if (InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(SQL), EditionName) > IntConstants.GetInt(32500))
                {
                    //更新成功
                    flag = IntConstants.GetInt(32504) != 0;
                }
            }
            catch (Exception e)
            {
            }
            // The empty catch means any exception from filling the template or from ReadInt also
            // ends here with flag's initial value.
            return flag;
        }

        public override bool Belrator_PriceType(string EditionName)
        {
            // flag is never reassigned in this method, so every early return below yields this
            // same starting value.
            bool flag = IntConstants.GetInt(32508) != 0;

            StringBuilder SQL = new StringBuilder();
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3186825));
            // locver receives the first ReadInt result but is not compared or used afterwards.
            int locver = InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(SQL), EditionName);

            // Mosaic.WriteLine is called on the shared builder with a constant before each new
            // section, ahead of that section's fragments.
            Mosaic.WriteLine(SQL, IntConstants.GetInt(32512));
            // Bounds and step all come from IntConstants; each pass appends one fixed fragment and
            // one joined piece list, building a single text that is checked only after the loop.
            for (int i = IntConstants.GetInt(32516); i < IntConstants.GetInt(32556); i += IntConstants.GetInt(32552))
            {
                InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3186894));
                string[] pieces = StringArrayFactory.CreateArray(IntConstants.GetInt(32520));
                pieces[IntConstants.GetInt(32524)] = StringResources.GetText(3187128);
                // IntToString receives i by reference, so any change it made to i would carry into
                // the loop's next step.
                pieces[IntConstants.GetInt(32528)] = Buttress.IntToString(ref i);
                pieces[IntConstants.GetInt(32532)] = StringResources.GetText(3187155);
                pieces[IntConstants.GetInt(32536)] = Buttress.IntToString(ref i);
                pieces[IntConstants.GetInt(32540)] = StringResources.GetText(3187184);
                pieces[IntConstants.GetInt(32544)] = Buttress.IntToString(ref i);
                pieces[IntConstants.GetInt(32548)] = StringResources.GetText(3187211);
                InstanceHolder1222.FillTemplateAlt(SQL, StringArrayJoiner.JoinArray(pieces));
            }

            // This check and each one after it follow the same rule: a result below its threshold
            // ends the method at once, and later stages are skipped.
            if (InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(SQL), EditionName) < IntConstants.GetInt(32560))
            {
                return flag;
            }
            Mosaic.WriteLine(SQL, IntConstants.GetInt(32564));
            // The fragment 3187240 is appended before each of the two other fragments, alternating
            // with them.
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3187240));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3187472));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3187240));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3187583));

            if (InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(SQL), EditionName) < IntConstants.GetInt(32568))
            {
                return flag;
            }

            // columnText is overwritten on every pass before it is used, so its starting value is
            // never placed in the pieces.
            string columnText = "";
            // Unlike the first loop, this one checks the builder on every pass, so a short result
            // partway through returns before the remaining passes.
            for (int i = IntConstants.GetInt(32572); i < IntConstants.GetInt(32624); i += IntConstants.GetInt(32620))
            {
                Mosaic.WriteLine(SQL, IntConstants.GetInt(32576));
                // One of two resource prefixes is chosen by comparing i with a constant, and i's
                // text is then appended to that prefix.
                if (i < IntConstants.GetInt(32580))
                {
                    columnText = InstanceHolder0532.Concat(StringResources.GetText(3187690), Buttress.IntToString(ref i));
                }
                else
                {
                    columnText = InstanceHolder0532.Concat(StringResources.GetText(3187699), Buttress.IntToString(ref i));
                }
                InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3187706));
                string[] pieces = StringArrayFactory.CreateArray(IntConstants.GetInt(32584));
                pieces[IntConstants.GetInt(32588)] = StringResources.GetText(132339);
                pieces[IntConstants.GetInt(32592)] = columnText;
                pieces[IntConstants.GetInt(32596)] = StringResources.GetText(3187968);
                pieces[IntConstants.GetInt(32600)] = Buttress.IntToString(ref i);
                pieces[IntConstants.GetInt(32604)] = StringResources.GetText(3187999);
                pieces[IntConstants.GetInt(32608)] = Buttress.IntToString(ref i);
                pieces[IntConstants.GetInt(32612)] = StringResources.GetText(3188028);
                InstanceHolder1222.FillTemplateAlt(SQL, StringArrayJoiner.JoinArray(pieces));
                if (InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(SQL), EditionName) < IntConstants.GetInt(32616))
                {
                    return flag;
                }
            }

            Mosaic.WriteLine(SQL, IntConstants.GetInt(32628));
            // Four fragments are each preceded by 3187240, in the same alternating pattern as the
            // earlier group.
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3187240));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3188071));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3187240));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3188182));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3187240));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3188297));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3187240));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3188412));
            if (InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(SQL), EditionName) < IntConstants.GetInt(32632))
            {
                return flag;
            }

            Mosaic.WriteLine(SQL, IntConstants.GetInt(32636));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3188535));
            if (InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(SQL), EditionName) < IntConstants.GetInt(32640))
            {
                return flag;
            }

            Mosaic.WriteLine(SQL, IntConstants.GetInt(32644));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3188642));
            if (InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(SQL), EditionName) < IntConstants.GetInt(32648))
            {
                return flag;
            }

            Mosaic.WriteLine(SQL, IntConstants.GetInt(32652));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3188928));
            if (InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(SQL), EditionName) < IntConstants.GetInt(32656))
            {
                return flag;
            }

            // A fresh builder drops all earlier content instead of calling Mosaic.WriteLine; the
            // two sections that follow share fragments 3189178 and 3189626 in the same positions.
            SQL = new StringBuilder();
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3189178));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3189287));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3189515));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3189626));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3189721));
            if (InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(SQL), EditionName) < IntConstants.GetInt(32660))
            {
                return flag;
            }

            Mosaic.WriteLine(SQL, IntConstants.GetInt(32664));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3189178));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3189782));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3190010));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3189626));
            InstanceHolder1222.FillTemplateAlt(SQL, StringResources.GetText(3190121));
            if (InstanceHolder0042.ReadInt(InstanceHolder0082.ToText(SQL), EditionName) < IntConstants.GetInt(32668))
            {
                return flag;
            }

            // Reaching this line means every stage met its threshold, and only this path returns a
            // value other than flag's initial one.
            return IntConstants.GetInt(32672) != 0;
        }




        /// <summary>
        /// 对版本的数据表安装.
        /// </summary>
        /// <param name="EditionName">版本名称.</param>
            public override bool Initial_SQLTableInstallData(string EditionName)
        {
            // Delegates entirely to PhoneUpdateDef with an empty string, null and the edition
            // name, so its result is this method's result.
            return PhoneUpdateDef("", null, EditionName);
        }
    }
}
