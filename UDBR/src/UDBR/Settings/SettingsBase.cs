/*
 * Holds a named settings item of a given TypeSettings and its size in two figures, Weight and
 * WeightCompress, which start at -1 and raise change notifications when set. The size comes from
 * one of two places: a worker thread started by the constructor runs the virtual GetWeight, or the
 * values are copied from archived SettingsInfoCollect data. GetWeight sizes whatever the virtual
 * Collect returns, so subclasses supply real data by overriding Collect, Restore, CanBeRestored
 * and GetIsFileCriticalError. The base versions of these do nothing or return empty results.
 * Dispose aborts a weight thread that is still running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Diagnostics;
using System.IO;
using SimplesNET;
using System.Security.Principal;

namespace UDBR.Settings
{
    public class SettingsBase : Notify, ISettings, IDisposable
    {
        #region Регион свойств

        public TypeSettings TypeSettings { get; set; }
        
        private string _name;
        private int _order;
        protected double _weight = -1;
        protected double _weightCompress = -1;
        /// <summary>
        /// Shared map passed to HelperFiles.WeightInfo as its percentCompression argument whenever
        /// the weight thread runs; its keys are short lowercase strings such as "xml" or "txt". It
        /// is static and mutable, so a change affects later calculations of every instance.
        /// </summary>
        public static Dictionary<string, double> PercentCompression = new Dictionary<string, double>
                                                                          {{"mcd", 30},
                                                                          {"wsp", 17},
                                                                          {"pws", 5},
                                                                          {"ors", 5},
                                                                          {"pln", 95},
                                                                          {"pla", 13},
                                                                          {"sef", 36},
                                                                          {"tml", 12},
                                                                          {"xml", 12},
                                                                          {"csv", 11},
                                                                          {"gdb", 70},
                                                                          {"config", 40},
                                                                          {"txt", 11}};
        #endregion

        #region Регион установки основных параметров
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged(() => Name);
            }
        }

        public int Order
        {
            get { return _order; }
            set
            {
                _order = value;
                OnPropertyChanged(() => Order);
            }
        }

        public double Weight
        {
            get { return _weight; }
            set
            {
                _weight = value;
                OnPropertyChanged(() => Weight);
            }
        }
        public double WeightCompress
        {
            get { return _weightCompress; }
            set
            {
                _weightCompress = value;
                OnPropertyChanged(() => WeightCompress);
            }
        }
        
        public SettingsInfoCollect ArhiveSettings { get; set; }

        #endregion

        #region Регион конструкторов

        /// <summary>
        /// With isCalcWeight true the constructor returns at once, and Weight and WeightCompress
        /// stay -1 until the worker thread finishes; with false both are set to 0 straight away.
        /// </summary>
        public SettingsBase(TypeSettings typeSettings, string name, bool isCalcWeight)
        {
            this.Name = name;
            this.TypeSettings = typeSettings;
            if (isCalcWeight) // Нужно ли сразу высчитывать вес (если это не из архива)
                ThreadGetWeight();
            else
            {
                this.Weight = 0;
                this.WeightCompress = 0;
            }
        }

        /// <summary>
        /// When arhiveSettings is null no weight is assigned, so both values keep their initial -1.
        /// </summary>
        public SettingsBase(TypeSettings typeSettings, string name, SettingsInfoCollect arhiveSettings)
        {
            this.Name = name;
            this.TypeSettings = typeSettings;
            ArhiveSettings = arhiveSettings;
            if (ArhiveSettings != null)
            {
                this.Weight = ArhiveSettings.Weight;
                this.WeightCompress = ArhiveSettings.Weight;
            }
                

        }

        #endregion

        #region Поток высчислениия веса

        private Thread JobGetWeight { get; set; }
        public bool IsWeightCalculate { get; set; }

        /// <summary>
        /// IsWeightCalculate is set before the thread starts. The thread calls GetWeight with no
        /// info, so the data comes from Collect, and the two setters, with their change
        /// notifications, run on the worker thread.
        /// </summary>
        protected void ThreadGetWeight()
        {
            IsWeightCalculate = true;
            JobGetWeight = new Thread(new ThreadStart(() =>
            {
                double w, wc;
                GetWeight(out w, out wc, null, PercentCompression);
                Weight = w;
                WeightCompress = wc;
            }));
            JobGetWeight.Start();
        }

        /// <summary>
        /// Both outputs start at 0, and items of TypeSettings.Mailbox are never sized. Without info
        /// the method asks Collect, and the base Collect returns null, so a plain base instance
        /// gives 0 and 0. Otherwise the values of entries whose TypeData is File are turned into
        /// strings and sized in megabytes by HelperFiles.WeightInfo. info.GetWeight() is then added
        /// to both outputs. Any exception is traced and swallowed, and the outputs keep their last
        /// assigned values.
        /// </summary>
        public virtual void GetWeight(out double weight, out double weightCompress, SettingsInfoCollect info = null, Dictionary<string, double> percentCompression = null)
        {
            weight = 0;
            weightCompress = 0;
            try
            {
                if (TypeSettings != TypeSettings.Mailbox)
                {
                    //Высчитываем только если не проверка базы
                    Trace.TraceInformation("Start calc weight for {0}", Name);
                    if (info == null)
                        info = Collect(null, null);

                    if (info != null)
                    {
                        HelperFiles.WeightInfo(info.GetAllList().Where(i => i.TypeData == TypeData.File).Select(i => i.Value.ToString()).ToArray(),
                            out weight, out weightCompress, TypeWeight.MByte, percentCompression);
                        
                        weight += info.GetWeight();    //Если есть покруговые настройки, то получим вес реестра
                        weightCompress += info.GetWeight();
                    }
                    Trace.TraceInformation("Weight for {0} = {1}", Name, weight);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Calc weight for {0} fail: {1}", Name, ex.Message);
            }
        }

        /// <summary>
        /// Aborts only when the thread state equals Running, Suspended or WaitSleepJoin; a thread
        /// that was never created, not yet started or already finished is left alone.
        /// </summary>
        public void StopThreadGetWeight()
        {
            if (JobGetWeight != null)
                if (JobGetWeight.ThreadState == System.Threading.ThreadState.Running ||
                    JobGetWeight.ThreadState == System.Threading.ThreadState.Suspended ||
                    JobGetWeight.ThreadState == System.Threading.ThreadState.WaitSleepJoin)
                    JobGetWeight.Abort();
        }

        public virtual void  Dispose()
        {
            StopThreadGetWeight();
        }

        #endregion

        #region Решгион обычных методов

        /// <summary>
        /// The base version returns null, which GetWeight treats as nothing to size.
        /// </summary>
        public virtual SettingsInfoCollect Collect(List<SettingsInfoCollect> userSettings, IProgressProcess ProgressProcess)
        {
            return null;
        }

        public virtual void Restore(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo,
            List<SettingsInfoCollect> userSettings, string arhiveName, IProgressProcess progressProcess)
        {
        }

        /// <summary>
        /// The base version reports false with an empty error string.
        /// </summary>
        public virtual bool? CanBeRestored(ProductSettingsInfo psiFrom, ProductSettingsInfo psiTo, out string error)
        {
            error = string.Empty;
            return false;
        }

        
        public virtual bool GetIsFileCriticalError(string fileName)
        {
            return false;
        }

        #endregion
    }
}
