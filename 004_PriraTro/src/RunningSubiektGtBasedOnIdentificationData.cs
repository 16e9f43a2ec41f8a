/*
 * Obtains an InsERT.Subiekt object by calling Uruchom on an InsERT.GT object filled from a
 * SubiektIdentificationData, and reports the outcome to registered observers. GetInstance and Run
 * both go through RunAndGetInstance, which sets up the GT object and calls Uruchom. It turns any
 * exception into a null result plus an ErrorRunningSubiektGtInstance notice carrying the exception
 * message. Run also announces SubiektGtInstanceIsRunning with the identification data and returns
 * whether an instance was obtained. Observers must be added before a call to receive its notices.
 */
using System;
using System.Collections.Generic;
using InsERT;
using PriraTro.Identification;

namespace PriraTro
{
    public class RunningSubiektGtBasedOnIdentificationData : IObserverObject
    {
        List<IWatchingObject> _obserwers = new List<IWatchingObject>();

        /// <summary>
        /// Returns null rather than throwing when setup fails; unlike Run, it sends no running
        /// notice on success.
        /// </summary>
        public InsERT.Subiekt GetInstance(SubiektIdentificationData identificationData)
        {
            return RunAndGetInstance(identificationData);
        }

        public bool Run(SubiektIdentificationData identificationData)
        {
            InsERT.Subiekt subiektInstance = RunAndGetInstance(identificationData);
            bool wasChildProcessRun = false;

            if (subiektInstance != null)
            {
                InformObserwers(Information.SubiektGtInstanceIsRunning, identificationData);
                wasChildProcessRun = true;
            }

            return wasChildProcessRun;
        }

        private InsERT.Subiekt RunAndGetInstance(SubiektIdentificationData identificationData)
        {
            InsERT.Subiekt subiektInstance;

            try
            {
                InsERT.GT insertGt = GetInsertGtObjectBasedOnIdentificationData(identificationData);
                subiektInstance = RunOrAdjustSubiektGtInstance(insertGt);
            }
            catch (Exception exception)
            {
                subiektInstance = null;
                InformObserwers(Information.ErrorRunningSubiektGtInstance, exception.Message);
            }

            return subiektInstance;
        }

        private InsERT.Subiekt RunOrAdjustSubiektGtInstance(InsERT.GT insertGt)
        {
            // The Uruchom arguments are fixed values. The result is cast to InsERT.Subiekt, and a
            // failing call or cast throws into the catch in RunAndGetInstance.
            return (InsERT.Subiekt)insertGt.Uruchom(2, 4);
        }

        private GT GetInsertGtObjectBasedOnIdentificationData(SubiektIdentificationData identificationData)
        {
            InsERT.GT insertGt = new GT();

            insertGt.Produkt = ProduktEnum.gtaProduktSubiekt;
            insertGt.Baza = identificationData.Database;
            insertGt.Serwer = identificationData.SqlServer;

            // True selects gtaAutentykacjaWindows and false selects gtaAutentykacjaMieszana; the
            // SQL user name and password are assigned below in both cases.
            if (identificationData.IntegratedSecurity)
            {
                insertGt.Autentykacja = AutentykacjaEnum.gtaAutentykacjaWindows;
            }
            else
            {
                insertGt.Autentykacja = AutentykacjaEnum.gtaAutentykacjaMieszana;
            }

            insertGt.Uzytkownik = identificationData.SqlUserName;
            insertGt.UzytkownikHaslo = identificationData.SqlUserPassword;
            // The operator is written as surname, a space, then name. For example, name A and
            // surname B give "B A".
            insertGt.Operator = identificationData.SubiektUserSurname + " " + identificationData.SubiektUserName;
            // The Subiekt password goes through Dodatki.Szyfruj, and only that result is assigned
            // to OperatorHaslo.
            insertGt.OperatorHaslo = (new Dodatki()).Szyfruj(identificationData.SubiektUserPassword);

            return insertGt;
        }

        private void InformObserwers(Information information, object objectData)
        {
            // Iterates the live list, so an observer that adds or removes observers inside Update
            // would change the list during enumeration and cause an exception.
            foreach (IWatchingObject obs in _obserwers)
            {
                obs.Update(information, objectData);
            }
        }

        public void AddObserver(IWatchingObject observer)
        {
            _obserwers.Add(observer);
        }

        public void DeleteObserver(IWatchingObject observer)
        {
            _obserwers.Remove(observer);
        }
    }
}
