/*
 * Gives access to employees, their user accounts and roles through one EmplyeeContext, and the
 * entities it returns stay tracked by that context. Changes, including new employees from
 * CreateEmployee, are written only when Save or one of the Delete methods calls SaveChanges.
 * RefreshContext puts a new context in place, after which entities loaded earlier are no longer
 * tracked by this repository.
 */
using Velvator.Model;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Velvator.Data
{
    public class EmployeeRepository : IDisposable
    {
        EmplyeeContext _context = new EmplyeeContext();
        
        public IQueryable<Employee> All // klasicna definicija proprty-a, ovde je implementetan kao read-only
        {
            get
            {
                return _context.Employees;
            }
        }

        /// <summary>
        /// Each expression becomes an Include on the same query, so AllIncluding(e =&gt;
        /// e.UserAccount, e =&gt; e.UserRoles) loads both with the employees; with no arguments the
        /// result matches All.
        /// </summary>
        public IQueryable<Employee> AllIncluding(params Expression<Func<Employee, object>>[] includedProperties)
        {
            IQueryable<Employee> query = _context.Employees;
            foreach(var includedProperty in includedProperties)
            {
                query = query.Include(includedProperty);
            }
            return query;
        }//sve unutar employee, a ispod properties kao sto je usernames, roles
        
        public void RefreshContext()
        {
            _context = new EmplyeeContext();
        }

        public System.Collections.IList GetEmployees()
        {
            return _context.Employees.ToList();
        }

        public Employee CreateEmployee()
        {
            Employee e = new Employee();
            // The new employee gets an empty UserAccount, and adding the employee marks both as
            // Added, but nothing is stored until Save is called.
            e.UserAccount = new UserAccount();
            _context.Employees.Add(e);
            return e;
        }

        public Employee GetEmployeeFull(string id)
        {
            Employee mz = _context.Employees.Include(e => e.UserAccount).Include(e => e.UserRoles).FirstOrDefault(e => e.EmpID == id);
            return mz;
        }

        public Employee GetAdmin()
        {
            // Returns the first employee holding RoleID 0000, with its account and roles, or null
            // if no employee has that role.
            Employee mz = _context.Employees.Include(e => e.UserAccount).Include(e => e.UserRoles).FirstOrDefault(e => e.UserRoles.Any(r => r.RoleID == "0000"));
            return mz;
        }
        public bool CeheckAdmin()
        {
            return _context.Employees.Any(e => e.UserRoles.Any(r => r.RoleID == "0000"));
        }

        public bool IsAdded(Employee employee)
        {
            // Searches the change tracker for this exact instance; an employee the context has
            // never seen, or one already saved, gives false.
            var check = _context.ChangeTracker.Entries().FirstOrDefault(e => e.Entity == employee);
            if (check != null) return check.State == EntityState.Added;
            return false;
        }

        public void DeleteEmployee(Employee employee)
        {
            // The removal is saved at once, so any other pending changes in this context are
            // written with it.
            _context.Employees.Remove(employee);
            _context.SaveChanges();
        }

        public void DeleteUserAccount(UserAccount ua)
        {
            _context.UserAccounts.Remove(ua);
            _context.SaveChanges();
        }

        public void DeleteUserRole(UserRole userRole)
        {
            _context.UserRoles.Remove(userRole);
            _context.SaveChanges();
        }

        public List<Role> GetAllRoles()
        {
            return _context.Roles.ToList();
        }

        public void Save()
        {
            _context.SaveChanges();
        }

        //dispose
        public void Dispose()
        {
            _context.Dispose();
        }

    }
}
