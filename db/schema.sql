-- The products database: its tables, sample rows, and the server commands the Products form asks
-- for by alias. Each command takes the id as text: 'null' returns every row, a key that row.
create table categories (categoryid serial primary key, categoryname text not null);
create table suppliers (supplierid serial primary key, companyname text not null);
create table products (
    productid serial primary key,
    productname text not null,
    supplierid int references suppliers,
    categoryid int references categories,
    quantityperunit text,
    unitprice numeric(10, 2),
    discontinued int not null default 0
);

insert into categories (categoryname) values ('Beverages'), ('Condiments'), ('Seafood');
insert into suppliers (companyname) values ('Exotic Liquids'), ('New Orleans Cajun Delights'), ('Tokyo Traders');
insert into products (productname, supplierid, categoryid, quantityperunit, unitprice, discontinued) values
    ('Chai', 1, 1, '10 boxes x 20 bags', 18, 0),
    ('Chang', 1, 1, '24 - 12 oz bottles', 19, 1),
    ('Aniseed Syrup', 1, 2, '12 - 550 ml bottles', 10, 0),
    ('Cajun Seasoning', 2, 2, '48 - 6 oz jars', 22, 0),
    ('Ikura', 3, 3, '12 - 200 ml jars', 31, 0);

create function categories(id text) returns setof categories language sql as $$
    select * from categories where id = 'null' or categoryid::text = id order by categoryid
$$;

create function suppliers(id text) returns setof suppliers language sql as $$
    select * from suppliers where id = 'null' or supplierid::text = id order by supplierid
$$;

create function products(id text) returns table (
    productid int, productname text, supplierid int, supplier text, categoryid int, category text,
    quantityperunit text, unitprice numeric, discontinued int
) language sql as $$
    select p.productid, p.productname, p.supplierid, s.companyname, p.categoryid, c.categoryname,
           p.quantityperunit, p.unitprice, p.discontinued
    from products p
    left join suppliers s on s.supplierid = p.supplierid
    left join categories c on c.categoryid = p.categoryid
    where id = 'null' or p.productid::text = id
    order by p.productid
$$;
