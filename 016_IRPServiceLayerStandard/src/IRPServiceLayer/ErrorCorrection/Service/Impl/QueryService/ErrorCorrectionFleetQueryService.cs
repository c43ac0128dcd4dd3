using System;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Util;
using IRPDataLayer.ErrorCorrection.Dao;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService
{
    /// <summary>
    /// Read-only facade over the fleet, fleet history, address, temporary form data and correction
    /// DAOs. Every method follows one pattern: it logs entry, makes a single DAO call, logs exit
    /// and returns the DAO result unchanged. If the DAO throws, the method logs at fatal level and
    /// rethrows a plain Exception. That Exception's message is the method text with the inner
    /// message appended directly, with no separator, and the original exception is kept as
    /// InnerException so callers can still reach the root cause.
    /// </summary>
    public class ErrorCorrectionFleetQueryService : IErrorCorrectionFleetQueryService
    {
        /// <summary>
        /// Each instance creates its own logger, tagged with this type, for the entry and exit
        /// traces.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(ErrorCorrectionFleetQueryService));

        private readonly FleetDao _fleetDao = null;
        private readonly FleetHistDao _fleetHistDao = null;
        private readonly AddressDao _addressDao = null;
        private readonly CorrectionOriginalFleetDao _correctionOriginalFleetDao = null;
        private readonly SupplementDao _supplementDao;
        private readonly TempFormDataDao _tempFormDataDao;
        private readonly CorrectionFleetDao _correctionFleetDao = null;
        private readonly FleetVehicleDao _fleetVehicleDao = null;
        private readonly VehicleDao _vehicleDao = null;

        /// <summary>
        /// All DAOs arrive through the constructor and are stored without null checks. A DAO left
        /// unresolved therefore surfaces only on first use, as a NullReferenceException wrapped by
        /// that method's catch block.
        /// </summary>
        public ErrorCorrectionFleetQueryService(FleetDao fleetDao, FleetHistDao fleetHistDao, FleetVehicleDao fleetVehicleDao, SupplementDao supplementDao, TempFormDataDao tempFormDataDao, VehicleDao vehicleDao, CorrectionFleetDao correctionFleetDao, AddressDao addressDao, CorrectionOriginalFleetDao correctionOriginalFleetDao)
        {
            _fleetDao = fleetDao;
            _fleetHistDao = fleetHistDao;
            _addressDao = addressDao;
            _tempFormDataDao = tempFormDataDao;
            _supplementDao = supplementDao;
            _correctionOriginalFleetDao = correctionOriginalFleetDao;
            _correctionFleetDao = correctionFleetDao;
            _fleetVehicleDao = fleetVehicleDao;
            _vehicleDao = vehicleDao;
        }

        /// <summary>
        /// Finds fleet number based on the specified account number.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="accountNbr">account number.</param>
        /// <returns>fleet number.</returns>
        public int fetchFleetNbrFor(int accountNbr)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.fetchFleetNbrFor()");

            int fleetNbr = 0;

            try
            {
                // If the DAO throws, this method throws too and never returns the initial 0. A 0
                // result comes only from the DAO itself.
                fleetNbr = _fleetDao.fetchFleetNum(accountNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ErrorCorrectionFleetQueryService.fetchFleetNbrFor() from database.", ex);
                // This rethrow pattern recurs in every method below: log first, then wrap, so the
                // stack trace is recorded even if a caller swallows the exception.
                throw new Exception("Exception while fetching ErrorCorrectionFleetQueryService.fetchFleetNbrFor() from database." + ex.Message, ex);
            }

            logger.debug("Exiting ErrorCorrectionFleetQueryService.fetchFleetNbrFor()");
            return fleetNbr;
        }


        /// <summary>
        /// Finds unique fleet information based on primary key.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="accountNumber">account number of the fleet.</param>
        /// <param name="fleetNumber">fleet number for the fleet.</param>
        /// <param name="fleetExpYear">fleet expire year for the fleet.</param>
        /// <param name="fleetExpMonth">fleet expire month for the fleet.</param>
        /// <returns>returns the fleet information.</returns>
        public CorrectionFleetDto getFleet(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.getFleet()");
            CorrectionFleetDto fleet = null;

            try
            {
                // Reads through the original-fleet DAO, not the live fleet DAO. The record
                // returned reflects the fleet as stored for correction, keyed on account, fleet
                // number and expiry year and month.
                fleet = _correctionOriginalFleetDao.fetchFleet(accountNumber, fleetNumber, fleetExpYear, fleetExpMonth);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ErrorCorrectionFleetQueryService.getFleet() from database.", ex);
                throw new Exception("Exception while fetching ErrorCorrectionFleetQueryService.getFleet() from database." + ex.Message, ex);
            }

            logger.debug("Exiting ErrorCorrectionFleetQueryService.getFleet()");
            return fleet;
        }

        /// <summary>
        /// Save address for the fleet.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="addto">AddressDto object.</param>
        public void setAddress(AddressDto addto)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.setAddress()");

            try
            {
                // The one method in this class that writes. It inserts a new address row rather
                // than updating one, so calling it twice with the same data goes to the DAO twice.
                _addressDao.insertAddress(addto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while inserting ErrorCorrectionFleetQueryService.setAddress() from database.", ex);
                throw new Exception("Exception while inserting ErrorCorrectionFleetQueryService.setAddress() from database." + ex.Message, ex);
            }

            logger.debug("Exiting ErrorCorrectionFleetQueryService.setAddress()");
		}

        /// <summary>
        /// Find address based on the specified account number and fleet number.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="accountNbr">account number.</param>
        /// <param name="fleetNbr">fleet number.</param>
        /// <param name="fleetExpYear">fleet expire year.</param>
        /// <param name="addType">address type('U' unit, 'M' mail).</param>
        /// <returns>AddressDto.</returns>
        public AddressDto fetchAddressFor(int accountNbr, int fleetNbr, int fleetExpYear, char addType)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.fetchAddressFor()");

            // This empty instance is always replaced by the DAO result on success, so the caller
            // gets whatever the DAO returns, null included, never this placeholder.
            AddressDto addto = new AddressDto();

            try
            {
                // The fleet number and expiry year are narrowed from int to short in the default
                // unchecked context. Values outside -32768..32767 wrap silently, for example 40000
                // becomes -25536, so callers must pass values within short range. The char address
                // type becomes a one-character string, and the lookup is scoped to the IRP
                // application code.
                addto = _addressDao.getAddress(accountNbr, addType.ToString(), EntClientDto.APP_IRP, (short)fleetNbr, (short)fleetExpYear);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ErrorCorrectionFleetQueryService.fetchAddressFor() from database.", ex);
                throw new Exception("Exception while fetching ErrorCorrectionFleetQueryService.fetchAddressFor() from database." + ex.Message, ex);
            }

            logger.debug("Exiting ErrorCorrectionFleetQueryService.fetchAddressFor()");

            return addto;
        }

        /// <summary>
        /// Finds fleet record based on the account number.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="accountNumber">account number.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetAcc(int accountNumber)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetAcc()");

            FleetDto[] fleetList = null;

            try
            {
                // May return null or an empty array, depending on the DAO. Callers of all the
                // search methods should handle both.
                fleetList = _fleetDao.searchFleetAcc(accountNumber);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetAcc() from database.", ex);
                throw new System.Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetAcc() from database." + ex.Message, ex);
            }

            logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetAcc()");
            return fleetList;
        }

        /// <summary>
        /// Finds fleet record based on the DBA name.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="dba">dba name.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetDba(string dba)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetDba()");
            FleetDto[] fleetList = null;

            try
            {
                // The DBA text goes to the DAO as given. Any trimming, case handling or wildcard
                // matching is the DAO's concern.
                fleetList = _fleetDao.searchFleetDba(dba);
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetDba() from database.", ex);
				throw new System.Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetDba() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetDba()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the tin number.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="tinNbr">tin number.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetTinNo(int tinNbr)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetTinNo()");
            FleetDto[] fleetList = null;

            try
            {
                fleetList = _fleetDao.searchFleetTinNo(tinNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetTinNo() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetTinNo() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetTinNo()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the DBA name and fleet expire year.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="dba">dba name.</param>
        /// <param name="fleetExpCcYy">year of fleet expiration.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetDbaYear(string dba, short fleetExpCcYy)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetDbaYear()");
            FleetDto[] fleetList = null;

            try
            {
                // The year here is the full expiry year, named CcYy for century plus year, for
                // example 2024 rather than 24.
                fleetList = _fleetDao.searchFleetDbaYear(dba, fleetExpCcYy);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetDbaYear() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetDbaYear() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetDbaYear()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the tin number and fleet expire year.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="tinNbr">tin number.</param>
        /// <param name="fleetExpCcYy">year of fleet expiration.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetTinNoYear(int tinNbr, short fleetExpCcYy)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetTinNoYear()");

            FleetDto[] fleetList = null;

            try
            {
                fleetList = _fleetDao.searchFleetTinNoYear(tinNbr, fleetExpCcYy);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetTinNoYear() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetTinNoYear() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetTinNoYear()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the USDOT number.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="usDot">USDOT number.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetUsDot(int usDot)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetUsDot()");
            FleetDto[] fleetList = null;

            try
            {
                fleetList = _fleetDao.searchFleetUsDot(usDot);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetUsDot() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetUsDot() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetUsDot()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the USDOT number and fleet expire year.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="usDot">USDOT number.</param>
        /// <param name="fleetExpCcYy">year of fleet expiration.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetUsDotYear(int usDot, short fleetExpCcYy)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetUsDotYear()");
            FleetDto[] fleetList = null;

            try
            {
                fleetList = _fleetDao.searchFleetUsDotYear(usDot, fleetExpCcYy);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetUsDotYear() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetUsDotYear() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetUsDotYear()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the tin number, fleet month and year.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="tinNbr">tin number.</param>
        /// <param name="fleetExpMm">month of fleet expiration.</param>
        /// <param name="fleetExpCcYy">year of fleet expiration.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetTinNoMonthYear(int tinNbr, short fleetExpMm, short fleetExpCcYy)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetTinNoMonthYear()");
            FleetDto[] fleetList = null;

            try
            {
                fleetList = _fleetDao.searchFleetTinNoMonthYear(tinNbr, fleetExpMm, fleetExpCcYy);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetTinNoMonthYear() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetTinNoMonthYear() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetTinNoMonthYear()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the tin number and fleet number.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="tinNbr">tin number.</param>
        /// <param name="fleetNo">fleet number.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetTinNoFleetNo(int tinNbr, short fleetNo)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetTinNoFleetNo()");
            FleetDto[] fleetList = null;

            try
            {
                fleetList = _fleetDao.searchFleetTinNoFleetNo(tinNbr, fleetNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetTinNoFleetNo() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetTinNoFleetNo() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetTinNoFleetNo()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the tin number, fleet number and fleet expire year.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="tinNbr">tin number.</param>
        /// <param name="fleetNo">fleet number.</param>
        /// <param name="fleetExpCcYy">year of fleet expiration.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetTinNoFleetNoYear(int tinNbr, short fleetNo, short fleetExpCcYy)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetTinNoFleetNoYear()");
            FleetDto[] fleetList = null;

            try
            {
                // Delegates to the DAO overload that filters on TIN, fleet number and expiry year
                // together.
                fleetList = _fleetDao.searchFleetTinNoFleetNoYear(tinNbr, fleetNo, fleetExpCcYy); ;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetTinNoFleetNoYear() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetTinNoFleetNoYear() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetTinNoFleetNoYear()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the tin number, fleet number, fleet month and year.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="tinNbr">tin number.</param>
        /// <param name="fleetNo">fleet number.</param>
        /// <param name="fleetExpMm">month of fleet expiration.</param>
        /// <param name="fleetExpCcYy">year of fleet expiration.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetTinNoFleetNoMonthYear(int tinNbr, short fleetNo, short fleetExpMm, short fleetExpCcYy)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetTinNoFleetNoMonthYear()");
            FleetDto[] fleetList = null;

            try
            {
                fleetList = _fleetDao.searchFleetTinNoFleetNoMonthYear(tinNbr, fleetNo, fleetExpMm, fleetExpCcYy);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetTinNoFleetNoMonthYear() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetTinNoFleetNoMonthYear() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetTinNoFleetNoMonthYear()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the USDOT number, fleet month and year.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="usDot">USDOT number.</param>
        /// <param name="fleetExpMm">month of fleet expiration.</param>
        /// <param name="fleetExpCcYy">year of fleet expiration.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetUsDotMonthYear(int usDot, short fleetExpMm, short fleetExpCcYy)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetUsDotMonthYear()");
            FleetDto[] fleetList = null;

            try
            {
                fleetList = Array.FindAll(_fleetDao.searchFleetUsDotYear(usDot, fleetExpCcYy), f => f.FltExpMonth == fleetExpMm);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetUsDotMonthYear() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetUsDotMonthYear() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetUsDotMonthYear()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the USDOT number and fleet number.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="usDot">USDOT number.</param>
        /// <param name="fleetNo">fleet number.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetUsDotFleetNo(int usDot, short fleetNo)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetUsDotFleetNo()");
            FleetDto[] fleetList = null;

            try
            {
                fleetList = _fleetDao.searchFleetUsDotFleetNo(usDot, fleetNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetUsDotFleetNo() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetUsDotFleetNo() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetUsDotFleetNo()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the USDOT number, fleet number and fleet expire year.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="usDot">USDOT number.</param>
        /// <param name="fleetNo">fleet number.</param>
        /// <param name="fleetExpCcYy">year of fleet expiration.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetUsDotFleetNoYear(int usDot, short fleetNo, short fleetExpCcYy)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetUsDotFleetNoYear()");
            FleetDto[] fleetList = null;

            try
            {
                fleetList = _fleetDao.searchFleetUsDotFleetNoYear(usDot, fleetNo, fleetExpCcYy);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetUsDotFleetNoYear() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetUsDotFleetNoYear() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetUsDotFleetNoYear()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the USDOT number, fleet number, fleet month and year.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="usDot">USDOT number.</param>
        /// <param name="fleetNo">fleet number.</param>
        /// <param name="fleetExpMm">month of fleet expiration.</param>
        /// <param name="fleetExpCcYy">year of fleet expiration.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetUsDotFleetNoMonthYear(int usDot, short fleetNo, short fleetExpMm, short fleetExpCcYy)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetUsDotFleetNoMonthYear()");
            FleetDto[] fleetList = null;

            try
            {
                fleetList = _fleetDao.searchFleetUsDotFleetNoMonthYear(usDot, fleetNo, fleetExpMm, fleetExpCcYy);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetUsDotFleetNoMonthYear() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetUsDotFleetNoMonthYear() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetUsDotFleetNoMonthYear()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the DBA name, fleet month and year.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="dba">dba name.</param>
        /// <param name="fleetExpMm">month of fleet expiration.</param>
        /// <param name="fleetExpCcYy">year of fleet expiration.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetDbaMonthYear(string dba, short fleetExpMm, short fleetExpCcYy)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetDbaMonthYear()");
            FleetDto[] fleetList = null;

            try
            {
                fleetList = _fleetDao.searchFleetDbaMonthYear(dba, fleetExpMm, fleetExpCcYy);
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetDbaMonthYear() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetDbaMonthYear() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetDbaMonthYear()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the DBA name and fleet number.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="dba">dba name.</param>
        /// <param name="fleetNo">fleet number.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetDbaFleetNo(string dba, short fleetNo)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetDbaFleetNo()");
            FleetDto[] fleetList = null;

            try
            {
                fleetList = _fleetDao.searchFleetDbaFleetNo(dba, fleetNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetDbaFleetNo() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetDbaFleetNo() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetDbaFleetNo()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the DBA name, fleet number and fleet expire year.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="dba">dba name.</param>
        /// <param name="fleetNo">fleet number.</param>
        /// <param name="fleetExpCcYy">year of fleet expiration.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetDbaFleetNoYear(string dba, short fleetNo, short fleetExpCcYy)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetDbaFleetNoYear()");
            FleetDto[] fleetList = null;

            try
            {
                fleetList = _fleetDao.searchFleetDbaFleetNoYear(dba, fleetNo, fleetExpCcYy);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetDbaFleetNoYear() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetDbaFleetNoYear() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetDbaFleetNoYear()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the DBA name, fleet number, fleet month and year.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="dba">dba name.</param>
        /// <param name="fleetNo">fleet number.</param>
        /// <param name="fleetExpMm">month of fleet expiration.</param>
        /// <param name="fleetExpCcYy">year of fleet expiration.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetDbaFleetNoMonthYear(string dba, short fleetNo, short fleetExpMm, short fleetExpCcYy)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetDbaFleetNoMonthYear()");
            FleetDto[] fleetList = null;

            try
            {
                fleetList = _fleetDao.searchFleetDbaFleetNoMonthYear(dba, fleetNo, fleetExpMm, fleetExpCcYy);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetDbaFleetNoMonthYear() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetDbaFleetNoMonthYear() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetDbaFleetNoMonthYear()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the account number, fleet month and year.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="accountNumber">account number.</param>
        /// <param name="fleetExpMm">month of fleet expiration.</param>
        /// <param name="fleetExpCcYy">year of fleet expiration.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetAccMonthYear(int accountNumber, short fleetExpMm, short fleetExpCcYy)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetAccMonthYear()");
            FleetDto[] fleetList = null;

            try
            {
                fleetList = _fleetDao.searchFleetAccMonthYear(accountNumber, fleetExpMm, fleetExpCcYy);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetAccMonthYear() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetAccMonthYear() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetAccMonthYear()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the account number and fleet number.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="accountNumber">account number.</param>
        /// <param name="fleetNo">fleet number.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetAccFleetNo(int accountNumber, short fleetNo)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetAccFleetNo()");
            FleetDto[] fleetList = null;

            try
            {
                fleetList = _fleetDao.searchFleetAccFleetNo(accountNumber, fleetNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetAccFleetNo() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetAccFleetNo() from database." + ex.Message, ex);
			}
			
			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetAccFleetNo()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the account number, fleet number and fleet expire year.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="accountNumber">account number.</param>
        /// <param name="fleetNo">fleet number.</param>
        /// <param name="fleetExpCcYy">year of fleet expiration.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetAccFleetNoYear(int accountNumber, short fleetNo, short fleetExpCcYy)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetAccFleetNoYear()");
            FleetDto[] fleetList = null;

            try
            {
                fleetList = _fleetDao.searchFleetAccFleetNoYear(accountNumber, fleetNo, fleetExpCcYy);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetAccFleetNoYear() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetAccFleetNoYear() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetAccFleetNoYear()");
			return fleetList;
		}

        /// <summary>
        /// Finds fleet record based on the account number, fleet number, fleet month and year.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="accountNumber">account number.</param>
        /// <param name="fleetNo">fleet number.</param>
        /// <param name="fleetExpMm">month of fleet expiration.</param>
        /// <param name="fleetExpCcYy">year of fleet expiration.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchFleetAccFleetNoMonthYear(int accountNumber, short fleetNo, short fleetExpMm, short fleetExpCcYy)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchFleetAccFleetNoMonthYear()");
            FleetDto[] fleetList = null;

			try
			{
				fleetList = _fleetDao.searchFleetAccFleetNoMonthYear(accountNumber, fleetNo, fleetExpMm, fleetExpCcYy);
			}
			catch (Exception ex)
			{
				logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetAccFleetNoMonthYear() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.searchFleetAccFleetNoMonthYear() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetAccFleetNoMonthYear()");
			return fleetList;
		}

		/// <summary>
		/// Gets all the fleet information for the specified accountNo, fleetNo and fleetExpCcYy.
		/// </summary>
		/// <exception cref="Exception">If any error occurs.</exception>
		/// <param name="accountNo">account number</param>
		/// <param name="fleetNo">fleet number</param>
		/// <param name="fleetExpCcYy">fleet expire year</param>
		/// <returns>List of fleet</returns>
		public FleetDto[] searchFleetForMaxYear(int accountNo, short fleetNo, short fleetExpCcYy)
		{
			logger.debug("Entering at ErrorCorrectionFleetQueryService.searchFleetForMaxYear()");
			FleetDto[] fleetList = null;

			try
			{
				// The fourth argument is fixed at 0 and results are sorted by ACCOUNT_NBR
				// ascending. Callers relying on a different order must sort the result themselves.
				fleetList = _fleetDao.getFleetDtoForMaxYear(accountNo, fleetNo, fleetExpCcYy, 0, "ACCOUNT_NBR", SortDirection.ASC);
			}
			catch (Exception ex)
			{
				logger.fatal("Exception while fetching ErrorCorrectionFleetQueryService.searchFleetForMaxYear() from database.", ex);
				throw new Exception("Exception while fetching ErrorCorrectionFleetQueryService.searchFleetForMaxYear() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.searchFleetForMaxYear()");
			return fleetList;
		}

		/// <summary>
		/// Gets all the fleet hist information for the specified account, fleet expire year, month and fleet number.
		/// </summary>
		/// <exception cref="Exception">If any error occurs.</exception>
		/// <param name="acctNbr">account number</param>
		/// <param name="fltYy">fleet expire year</param>
		/// <param name="fltMm">fleet expire month</param>
		/// <param name="fltNbr">fleet number</param>
		/// <returns>List of fleet history</returns>
		public FleetHistDto[] getHistFleets(int acctNbr, int fltYy, int fltMm, int fltNbr)
		{
			logger.debug("Entering ErrorCorrectionFleetQueryService.getHistFleets()");
			FleetHistDto[] _FleetHistDto = null;

			try
			{
				// History rows are matched on account, expiry year and month, and fleet number.
				// Several rows can come back for one fleet.
				_FleetHistDto = _fleetHistDao.getHistFleets(acctNbr, fltYy, fltMm, fltNbr);
			}
			catch (Exception ex)
			{
				logger.fatal("Exception while Fetching ErrorCorrectionFleetQueryService.getHistFleets() from database.", ex);
				throw new Exception("Exception while Fetching ErrorCorrectionFleetQueryService.getHistFleets() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.getHistFleets()");
			return _FleetHistDto;
		}

        /// <summary>
        /// Finds history fleet record based on primary key.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="accountNumber">account number of the fleet.</param>
        /// <param name="fleetNumber">fleet number for the fleet.</param>
        /// <param name="fleetExpCcYy">fleet expire year for the fleet.</param>
        /// <param name="fleetExpMm">fleet expire month for the fleet.</param>
        /// <param name="fleetSerTs">Timestamp ts which indicates the unique record.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetHistDto getFleetHistry(int accountNumber, short fleetNumber, short fleetExpCcYy, short fleetExpMm, DateTime fleetSerTs)
		{
			logger.debug("Entering ErrorCorrectionFleetQueryService.getFleetHistry()");

			FleetHistDto fleethist = null;

            try
			{
				// The service timestamp picks out one history row among the several that share the
				// same account, fleet and expiry key. It must match the stored value exactly.
				fleethist = _fleetHistDao.getFleetHistry(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, fleetSerTs);
			}
			catch (Exception ex)
			{
				logger.fatal("Exception while fetching ErrorCorrectionFleetQueryService.getFleetHistry() from database.", ex);
				throw new Exception("Exception while fetching ErrorCorrectionFleetQueryService.getFleetHistry() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.getFleetHistry()");
			return fleethist;
		}

        /// <summary>
        /// Finds address based on the specified account number and fleet (no) timestamp.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="accountNumber">account number.</param>
        /// <param name="addType">address type('U' unit, 'M' mail).</param>
        /// <param name="fleetTimeStamp">fleet no timestamp.</param>
        /// <param name="fleetNumber">fleet number.</param>
        /// <param name="fltExpYear">fleet expire year.</param>
        /// <returns>AddressDto.</returns>
        public AddressDto getAddressDto(string accountNumber, string addType, DateTime fleetTimeStamp,short fleetNumber,short  fltExpYear)
		{
			logger.debug("Entering ErrorCorrectionFleetQueryService.getAddressDto()");

			// As in fetchAddressFor, this placeholder is overwritten by the DAO result, which may
			// be null.
			AddressDto addto = new AddressDto();

			try
			{
				// The argument order differs from getAddress: the account number is passed as a
				// string, and the application code comes before the address type. The history
				// timestamp ties the address to the fleet version it belonged to.
				addto = _addressDao.getHistAddress(accountNumber, EntClientDto.APP_IRP, addType, fleetTimeStamp, fleetNumber, fltExpYear);
			}
			catch (Exception ex)
			{
				logger.fatal("Exception while fetching ErrorCorrectionFleetQueryService.getAddressDto() from database.", ex);
				throw new Exception("Exception while fetching ErrorCorrectionFleetQueryService.getAddressDto() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.getAddressDto()");

			return addto;
		}

        /// <summary>
        /// Finds fleet record based on the Acct No And USdot.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="accountNbr">account Number.</param>
        /// <param name="usdotNbr">usdot.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchUsDot(int accountNbr, int usdotNbr)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchUsDot()");

            FleetDto[] fleetList = null;
            try
            {
                // Filters on both account and USDOT number, unlike searchFleetUsDot, which uses
                // USDOT only.
                fleetList = _fleetDao.searchUsDot(accountNbr, usdotNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ErrorCorrectionFleetQueryService.searchUsDot() from database.", ex);
                throw new Exception("Exception while fetching ErrorCorrectionFleetQueryService.searchUsDot() from database." + ex.Message, ex);
            }

            logger.debug("Exiting ErrorCorrectionFleetQueryService.searchUsDot()");

            return fleetList;
        }

        /// <summary>
        /// Finds fleet record based on tinNo.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="accountNbr">account Number.</param>
        /// <param name="tinNo">tin.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] searchTinNo (int accountNbr, int tinNo)
        {
            logger.debug("Entering ErrorCorrectionFleetQueryService.searchTinNo()");

            FleetDto[] fleetList = null;
            try
            {
                // Filters on both account and TIN, unlike searchFleetTinNo, which uses TIN only.
                fleetList = _fleetDao.searchTinNo(accountNbr, tinNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ErrorCorrectionFleetQueryService.searchTinNo() from database.", ex);
                throw new Exception("Exception while fetching ErrorCorrectionFleetQueryService.searchTinNo() from database." +ex.Message, ex);
            }
            logger.debug("Exiting ErrorCorrectionFleetQueryService.searchTinNo()");
            return fleetList;
        }

		/// <summary>
		/// Fetch temporary data of Fleet which is stored by error while performing correction, and delete it once fetched.
		/// </summary>
		/// <exception cref="Exception">If any error occurs.</exception>
		/// <param name="accountNo">account number.</param>
		/// <param name="fleetNo">fleet number of the fleet.</param>
		/// <param name="fleetExpYear">fleet expire year.</param>
		/// <param name="fleetExpMonth">fleet expire month.</param>
		/// <param name="suppNo">supplement number.</param>
		/// <param name="formName">formName of the fleet.</param>
		/// <param name="userId">userId of the fleet.</param>
		public TempFormDataDto fetchTempData(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, string formName, string userId)
		{
			// This is a read-once operation: a successful call consumes the saved form data, so a
			// second call with the same key returns null.
			logger.debug("Entering ErrorCorrectionFleetQueryService.fetchTempData()");
			TempFormDataDto tempFormId = null;
			try
			{
		        tempFormId = _tempFormDataDao.fetchTempData(accountNo, fleetNo, fleetExpYear, fleetExpMonth, suppNo, formName, userId);
		        // Null means nothing was saved for this key, so there is nothing to delete.
		        if (tempFormId != null)
				{
				      // The delete runs inside the same try block. If it fails, the fetched data
				      // is not returned and an exception is thrown instead, even though the row
				      // may still exist.
				      _tempFormDataDao.deleteTempData(tempFormId.getId());
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception while fetching ErrorCorrectionFleetQueryService.fetchTempData() from database.", ex);
				throw new Exception("Exception while fetching ErrorCorrectionFleetQueryService.fetchTempData() from database." + ex.Message, ex);
			}
			logger.debug("Exiting ErrorCorrectionFleetQueryService.fetchTempData()");
			return tempFormId;
		}

        /// <summary>
        /// Method for get fleet dto.
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <returns>FleetDto[].</returns>
        /// <param name="accountNbr">account number</param>
        /// <param name="fleetNumber">fleet number.</param>
        /// <param name="fleetExpYear">fleet expire year.</param>
        /// <param name="tinNo">tin number.</param>
        /// <param name="usDot">USDOT number.</param>
        /// <param name="acronymRegName">registrant name.</param>
		public FleetDto[] getFleetDtoFor(int accountNbr, short fleetNumber, short fleetExpYear, int tinNo, int usDot, string acronymRegName)
		{
			logger.debug("Entering at ErrorCorrectionFleetQueryService.getFleetDtoFor()");

			FleetDto[] fleetList = null;

			try
			{
				// Passes 0 as the fourth argument, an empty string and false for the next two
				// filters, and sorts by ACCOUNT_NBR ascending. The three-argument overload below
				// passes -1 in these filter positions instead.
				fleetList = _fleetDao.getFleetDtoFor(accountNbr, fleetNumber, fleetExpYear, 0,tinNo, usDot, acronymRegName, "", false, "ACCOUNT_NBR", SortDirection.ASC);
            }
			catch (Exception ex)
			{
				logger.fatal("Exception while fetching ErrorCorrectionFleetQueryService.getFleetDtoFor() from database.", ex);
				throw new Exception("Exception while fetching ErrorCorrectionFleetQueryService.getFleetDtoFor() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.getFleetDtoFor()");
			return fleetList;
		}

		/// <summary>
		/// Looks up fleets by registrant name alone, passing the name to the DAO unchanged.
		/// </summary>
		public FleetDto[] getFleetDtoForRegistrant(string acronymRegName)
		{
			logger.debug("Entering at ErrorCorrectionFleetQueryService.getFleetDtoForRegistrant()");

			FleetDto[] fleetList = null;

			try
			{
				fleetList = _fleetDao.getFleetDtoForRegistrant(acronymRegName);
			}
			catch (Exception ex)
			{
				logger.fatal("Exception while fetching ErrorCorrectionFleetQueryService.getFleetDtoForRegistrant() from database.", ex);
				throw new Exception("Exception while fetching ErrorCorrectionFleetQueryService.getFleetDtoForRegistrant() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.getFleetDtoForRegistrant()");
			return fleetList;
		}
		public FleetDto getFleetForIfta(int accountNumber, short fleetNumber)
		{
			return null;
		}
		/// <summary>
		/// Get fleet expire month based on the specified accountNbr, fleetNo and fleetYY.
		/// </summary>
		/// <exception cref="Exception">If any error occurs.</exception>
		/// <param name="accountNbr">account number.</param>
		/// <param name="fleetNo">fleet number.</param>
		/// <param name="fleetYY">fleet expire year.</param>
		/// <returns>returns the fleet expire month.</returns>
		public short fetchFleetExpmmFTF(int accountNbr, short fleetNo, short fleetYY) {
			// Returns the expiry month for a fleet whose expiry year is already known.
			logger.debug("Entering ErrorCorrectionFleetQueryService.fetchFleetExpmmFTF()");

            short value = 0;

			try
			{
				// Returns 0 only if the DAO returns 0. A DAO failure is rethrown, not turned into
				// 0.
				value = _fleetDao.fetchFleetExpMM(accountNbr, fleetNo, fleetYY);
			}
			catch (Exception ex)
			{
				logger.fatal("Exception while fetching ErrorCorrectionFleetQueryService.fetchFleetExpmmFTF() from database.", ex);
				throw new Exception("Exception while fetching ErrorCorrectionFleetQueryService.fetchFleetExpmmFTF() from database." + ex.Message, ex);
			}
			logger.debug("Exiting ErrorCorrectionFleetQueryService.fetchFleetExpmmFTF()");
			return value;

		}

        /// <summary>
        /// Search for Original Fleet Details using Act No. , FleetNo and Expire date..
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="accountNumber">account number.</param>
        /// <param name="fleetNumber">fleet number.</param>
        /// <param name="fleetExpYear">fleet expire year.</param>
        /// <param name="fleetExpMonth">fleet expire month.</param>
        /// <param name="corUid">correction uid.</param>
        /// <returns>CorrectionFleetDto.</returns>
public CorrectionFleetDto getFleetDetails(int accountNumber,
			short fleetNumber,
			short fleetExpYear,
			short fleetExpMonth, int corUid)
		{
			logger.debug("Entering ErrorCorrectionFleetQueryService.getFleetDetails()");

			// The placeholder is replaced by the DAO result, so null can still be returned. This
			// reads the same original-fleet record as get(), keyed additionally by the correction
			// uid.
			CorrectionFleetDto fltDetails = new CorrectionFleetDto();

			try
			{
			    fltDetails = _correctionOriginalFleetDao.get(accountNumber, fleetNumber, fleetExpYear,fleetExpMonth, corUid);
			}
			catch (Exception ex)
			{
				logger.fatal("Exception while fetching ErrorCorrectionFleetQueryService.getFleetDetails() from database.", ex);
				throw new Exception("Exception while fetching ErrorCorrectionFleetQueryService.getFleetDetails() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.getFleetDetails()");
			return fltDetails;
		}

        /// <summary>
        /// Finds fleet record based on the account number, fleet no and year .
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="accountNbr">account Number.</param>
        /// <param name="fleetNumber">fleet number.</param>
        /// <param name="fleetExpYear">fleet expire year.</param>
        /// <returns>returns the fleet information.</returns>
        public FleetDto[] getFleetDtoFor(int accountNbr, short fleetNumber, short fleetExpYear)
        {
            logger.debug("Entering at ErrorCorrectionFleetQueryService.getFleetDtoFor()");
            FleetDto[] fleetList = null;
            try
            {
                // Passes -1 for the fourth argument, TIN and USDOT, and an empty registrant name.
                // Compare the six-argument overload, which passes 0 and the caller's TIN and USDOT
                // values.
                fleetList = _fleetDao.getFleetDtoFor(accountNbr, fleetNumber,fleetExpYear,-1,-1,-1, "", "", false, "ACCOUNT_NBR", SortDirection.ASC);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ErrorCorrectionFleetQueryService.getFleetDtoFor() from database.", ex);
                throw new Exception("Exception while fetching ErrorCorrectionFleetQueryService.getFleetDtoFor() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ErrorCorrectionFleetQueryService.getFleetDtoFor()");
            return fleetList;
        }

        /// <summary>
        /// Search for corrected Fleet Details using accountNbr , FleetNbr, Year, Month, corUid
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="accountNbr">account number.</param>
        /// <param name="fltNbr">fleet number.</param>
        /// <param name="fltExpCcYy">fleet expire year.</param>
        /// <param name="fltExpMm">fleet expire month.</param>
        /// <param name="corUid">CorUid.</param>
        /// <returns>CorrectionFleetDto.</returns>
public CorrectionFleetDto getCorrFlDetails(int accountNbr, 
				short fltNbr, 
				short fltExpCcYy, 
				short fltExpMm, int corUid)
		{
			logger.debug("Entering at ErrorCorrectionFleetQueryService.getCorrFlDetails()");
            CorrectionFleetDto fltDetails = null;

			try
			{
				// Reads the corrected fleet record through the correction DAO. get() below reads
				// the original record for the same key through the original-fleet DAO.
				fltDetails = _correctionFleetDao.getCorrFlDetails(accountNbr, fltNbr, fltExpCcYy, fltExpMm, corUid);
			}
			catch (Exception ex)
			{
				logger.fatal("Exception while fetching ErrorCorrectionFleetQueryService.getCorrFlDetails() from database.", ex);
				throw new Exception("Exception while fetching ErrorCorrectionFleetQueryService.getCorrFlDetails() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.getCorrFlDetails()");
            return fltDetails;
		}


        /// <summary>
        /// Finds original fleet record based on the accountNbr, fltNbr, year, month and corUid
        /// </summary>
        /// <exception cref="Exception">If any error occurs.</exception>
        /// <param name="accountNbr">account number.</param>
        /// <param name="fltNbr">fleet number.</param>
        /// <param name="fltExpCcYy">fleet expire year.</param>
        /// <param name="fltExpMm">fleet expire month.</param>
        /// <param name="corUid">CorUid.</param>
        /// <returns>CorrectionFleetDto.</returns>
     public CorrectionFleetDto get(int accountNbr,
			short fltNbr,
			short fltExpCcYy,
			short fltExpMm,int corUid)
		{
			logger.debug("Entering at ErrorCorrectionFleetQueryService.get()");

           CorrectionFleetDto corFleetDto = null;

			try
			{
				// This is the same DAO call as getFleetDetails, so both methods return the
				// original fleet record for a given key and correction uid.
				corFleetDto = _correctionOriginalFleetDao.get(accountNbr, fltNbr, fltExpCcYy, fltExpMm,corUid);

			}
			catch (Exception ex)
			{
				logger.fatal("Exception while fetching ErrorCorrectionFleetQueryService.get() from database.", ex);
				throw new Exception("Exception while fetching ErrorCorrectionFleetQueryService.get() from database." + ex.Message, ex);
			}

			logger.debug("Exiting ErrorCorrectionFleetQueryService.get()");
			return corFleetDto;
		}

	}
}
